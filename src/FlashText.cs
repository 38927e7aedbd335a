/*
 * Shows on this object's TextMesh the points for the goat's latest catch, driven by the static
 * collision event of GorrilaCollisionScript, which Start joins and OnDestroy leaves. Each
 * collision looks up points from the collided object's parent tag through pointsForTag, so the
 * text shows the last catch's value, not a running total.
 */
using UnityEngine;
 
public class FlashText : MonoBehaviour
{

    /// <summary>
    /// Holds the points of the most recent catch; pointsForTag overwrites it rather than adding to
    /// it.
    /// </summary>
    int score;
	void Start ()
    {
        GorrilaCollisionScript.GoatCollisionWithObjectType_ += goatCollidedWithObjectType;
	}

	void Update ()
    {
	
	}

    void OnDestroy()
    {
        // Removes the handler added in Start.
        GorrilaCollisionScript.GoatCollisionWithObjectType_ -= goatCollidedWithObjectType;
        
    }

    public void goatCollidedWithObjectType(GameObject collisionObject)
    {
        // The collided object must have a parent, since its parent's tag picks the points.
        string parentTag =  collisionObject.transform.parent.tag;
        // For example, a "lion" parent sets score to 20; an unlisted tag passes the old score
        // back, so the text keeps its previous value.
        score = pointsForTag(parentTag, score);
        TextMesh txt = gameObject.GetComponent<TextMesh>();
        txt.text = score.ToString();
    }

    /// <summary>
    /// The points of a catch by its parent's tag; ScoreScript adds up the same points.
    /// </summary>
    public static int pointsForTag(string parentTag, int score)
    {
        // Tags are matched exactly and case-sensitively; several animals share a value, such as
        // "zebra" and "deer" at 10.
        switch (parentTag)
        {
            case "zebra":
                score = 10;
                break;
            case "lion":
                score = 20;
                break;
            case "elephent":
                score = 25;
                break;
            case "uncatagory":
                score = 30;
                break;
            case "hipo":
                score = 35;
                break;
            case "deer":
                score = 10;
                break;

            case "panther":
                score = 15;
                break;
            case "beer":
                score = 20;
                break;
            case "cheetah":
                score = 25;
                break;
            case "wolf":
                score = 15;
                break;
            case "hunter_parent":
                score = 15;
                break;
            case "gorila":
                score = 15;
                break;
            case "fox":
                score = 15;
                break;
        }
        // With no matching case the incoming score is returned unchanged.
        return score;
    }



}
