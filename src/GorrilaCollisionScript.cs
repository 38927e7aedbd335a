using UnityEngine;

/// <summary>
/// On the player's animal. Tells the gameplay scripts what the animal hit. Objects tagged
/// "Untagged" are skipped, so a catch that Objectives has retagged is not counted twice.
/// </summary>
public class GorrilaCollisionScript : MonoBehaviour
{
    public static event System.Action<GameObject> GoatCollisionWithObjectType_;

    void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject.tag != "Untagged" && GoatCollisionWithObjectType_ != null)
        {
            GoatCollisionWithObjectType_(collision.gameObject);
        }
    }
}
