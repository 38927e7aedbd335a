using UnityEngine;

/// <summary>
/// Adds up the points of each catch, the same points that FlashText flashes, and saves the sum
/// under "scoreValue" for the end-of-level screen.
/// </summary>
public class ScoreScript : MonoBehaviour
{
    public int score;
    int lastPoints;

    void Start()
    {
        score = 0;
        PlayerPrefs.SetInt("scoreValue", score);
        GorrilaCollisionScript.GoatCollisionWithObjectType_ += goatCollidedWithObjectType;
    }

    void OnDestroy()
    {
        GorrilaCollisionScript.GoatCollisionWithObjectType_ -= goatCollidedWithObjectType;
    }

    public void goatCollidedWithObjectType(GameObject collisionObject)
    {
        lastPoints = FlashText.pointsForTag(collisionObject.transform.parent.tag, lastPoints);
        score += lastPoints;
        PlayerPrefs.SetInt("scoreValue", score);
        PlayerPrefs.Save();
    }
}
