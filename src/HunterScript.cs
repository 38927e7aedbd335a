/*
 * Makes a hunter aim at and shoot the gorilla object. Each frame, until a bite collision happens,
 * it gathers colliders on one layer within 20 units. One closer than 15 sets the aiming flag,
 * turns the hunter toward the target and starts the attack coroutine; only far ones clear the flag
 * and stop it. After 4 seconds of aiming the attack switches cameras, knocks the target back,
 * spawns blood and loads the game-over scene 2.5 seconds later. A collision with the object named
 * PA_Shark sets the collision marker instead, which halts both the scan and the shot.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class HunterScript : MonoBehaviour {

    /// <summary>
    /// Bit mask with a single bit set at the layer's index, so the overlap test sees only that
    /// layer.
    /// </summary>
    private int hunterLayerMask;
    public GameObject Gorrila_Object;
    public bool Hunter_Bool;
    public Camera Cam2, CamMain;
    public int Hunter_Collision_Chek;
    public int Animation_Playing;
    public AudioClip fireSound;
    public GameObject Blood;
    Vector3 StartPosition;
    // Use this for initialization
    void Start () {
        Hunter_Bool = false;
        Hunter_Collision_Chek = 0;
        Animation_Playing = 0;
        hunterLayerMask = 1 << LayerMask.NameToLayer("ShipsLayer_Hunter");
        StartPosition = gameObject.transform.position;
    }
    /// <summary>
    /// Runs until it is stopped by name; while not aiming it waits one frame at a time.
    /// </summary>
    IEnumerator Hunter_Attack() {
        while (true)
        {
            if (Hunter_Bool)
            {
                yield return new WaitForSeconds(4);
                // Both flags are checked again after the wait, because Update may have cleared the
                // aim or a bite may have happened in the meantime.
                if (Hunter_Bool && Hunter_Collision_Chek!=1)
                {
                    CamMain.enabled = false;
                    Cam2.enabled = true;
                    Gorrila_Object.GetComponentInParent<Gorrila>().enabled = false;
                    // Animation_Playing becomes 1 after the first shot, so the knockback, sound,
                    // blood and game-over timer happen only once.
                    if (Animation_Playing != 1)
                    {
                        Gorrila_Object.animation.Play("PA_SharkKnockBackClip");
                        if (UP_Down_Button.eagleEarthcheck == false)
                        {
                            Gorrila_Object.GetComponent<Rigidbody>().useGravity = true;
                            // The complement sets every constraint bit except FreezePositionY, so
                            // X and Z position and all rotation stay frozen while gravity pulls
                            // the object down.
                            Gorrila_Object.GetComponent<Rigidbody>().constraints = ~RigidbodyConstraints.FreezePositionY;
                        }
                        gameObject.audio.PlayOneShot(fireSound);
                        Animation_Playing = 1;
                        GameObject bloodClone = Instantiate(Blood, Gorrila_Object.transform.position , Gorrila_Object.transform.rotation) as GameObject;
                        Destroy(bloodClone, 2);
                        gameObject.animation.Play("FireGun");
                        gameObject.GetComponent<BoxCollider>().enabled = false;
                        StartCoroutine(GameOver());
                    }

                    Debug.Log("8Seconds");
                }
            }
            else
            {
                 yield return null;
            }
        }
          
    }

    IEnumerator GameOver() {
        yield return new WaitForSeconds(2.5f);
        PlayerPrefs.SetString("GameOver", "over");
        PlayerPrefs.Save();
        Application.LoadLevel("Game Over");
    }
	// Update is called once per frame
	void Update () {
        if (Hunter_Collision_Chek !=1)
        {
            Collider[] hunterColliders = Physics.OverlapSphere(gameObject.transform.position, 20f, hunterLayerMask);
            Debug.Log("hitColider_Hunter" + hunterColliders.Length);
            // When no collider is found at all, neither branch runs, so the aiming flag and any
            // running attack stay as they were.
            if (hunterColliders.Length > 0)
            {
                for (int i = 0; i < hunterColliders.Length; i++)
                {
                    float distance = Vector3.Distance(hunterColliders[i].gameObject.transform.position, gameObject.transform.position);
                    if (distance < 15)
                    {
                        Debug.Log("Near");
                        bool aiming = Hunter_Bool;
                        Hunter_Bool = true;
                        gameObject.transform.LookAt(Gorrila_Object.transform);
                        // One attack starts when the target comes near. It is started by name, so
                        // StopCoroutine by name below stops it.
                        if (!aiming)
                        {
                            StartCoroutine("Hunter_Attack");
                        }
                        // The nearest collider decides: one that is near ends the search, and
                        // "Far" is taken only when the last one is far too.
                        break;
                    }
                    else if (i == hunterColliders.Length - 1)
                    {
                        // Reached only on the last index when no earlier collider was near;
                        // colliders between 15 and 20 units count as far.
                        Debug.Log("Far");
                        Hunter_Bool = false;
                        StopCoroutine("Hunter_Attack");
                    }
                }
            }
        }

    }

    void OnCollisionEnter(Collision collidingOne)
    {

        if (collidingOne.collider.name.Equals("PA_Shark"))
        {
            if (gameObject.tag == "Untagged" || gameObject.tag == "hunt") {
                Debug.Log("ok---");
                // The tag changes 0.2 seconds later, after which the tag test above fails and
                // further bites are ignored.
                StartCoroutine(untag());
                // Setting this to 1 stops the scan in Update and makes a pending shot fail its
                // check.
                Hunter_Collision_Chek = 1;
                gameObject.GetComponent<AudioSource>().enabled = true;
                Gorrila_Object.animation.Play("PA_SharkBiteClip");
                gameObject.transform.GetChild(0).GetComponent<SpriteRenderer>().enabled = false;
                StartCoroutine(SwapCameras());
                gameObject.animation.Play("IdleAim");
                gameObject.animation["IdleAim"].speed =1f;
            }
        }

    }
    IEnumerator untag()
    {
        yield return new WaitForSeconds(0.2f);
        gameObject.tag = "UntaggedOk";
    }
    /// <summary>
    /// Shows the second camera for two seconds with the up and down dialog buttons disabled, then
    /// restores the main camera and both buttons.
    /// </summary>
    IEnumerator SwapCameras()
    {
        CamMain.enabled = false;
        Cam2.enabled = true;
        GameObject.Find("UpButton").GetComponent<DialogButton>().enabled = false;
        GameObject.Find("DownButton").GetComponent<DialogButton>().enabled = false;
        yield return new WaitForSeconds(2);
        Cam2.enabled = false;
        CamMain.enabled = true;
        GameObject.Find("UpButton").GetComponent<DialogButton>().enabled = true;
        GameObject.Find("DownButton").GetComponent<DialogButton>().enabled = true; 
    }
}
