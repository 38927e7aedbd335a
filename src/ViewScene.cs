/*
 * Plays an intro scene for Eagle, then loads "GamePlay". Four clips are queued at once, a looping
 * flyPrey is queued after 5 s, and path following starts after 7.6 s. The scene loads after 10 s,
 * or sooner on any frame where Eagle has no clip playing.
 */
using UnityEngine;
using System.Collections;

public class ViewScene : MonoBehaviour {

	public GameObject Eagle;
	public AudioClip pantherSound;

	// Use this for initialization
	void Start () {

        if (PlayerPrefs.GetInt(GameConstants.remove_Ads_Preference_Tag) != 1)
        {
        }
		StartCoroutine (PlayClips());
		StartCoroutine (FollowPath());
        StartCoroutine(LoadGamePlay());
	}
	
	// Update is called once per frame
	void Update () {
			
		if (!Eagle.animation.isPlaying) {
			Application.LoadLevel("GamePlay");
		}
	}

	IEnumerator PlayClips() {
		Eagle.animation.PlayQueued ("idleBranch3", QueueMode.PlayNow).wrapMode = WrapMode.Once;
		Eagle.animation.PlayQueued ("idleBranch2",QueueMode.CompleteOthers).wrapMode = WrapMode.Once;
		Eagle.animation.PlayQueued ("idleBranch1", QueueMode.CompleteOthers).wrapMode = WrapMode.Once;
		Eagle.animation.PlayQueued ("goToFlyFloor",QueueMode.CompleteOthers).wrapMode = WrapMode.Once;
		// flyPrey loops, so once it is playing it keeps the Update check from loading early.
		yield return new WaitForSeconds(5);
		Eagle.animation.PlayQueued ("flyPrey", QueueMode.CompleteOthers).wrapMode = WrapMode.Loop;
		}
	IEnumerator FollowPath() {
		
		yield return new WaitForSeconds(7.6f);
		Eagle.GetComponent<Way_Points> ().enabled = true;

        
	}

    IEnumerator LoadGamePlay()
    {

        yield return new WaitForSeconds(10);
        Application.LoadLevel("GamePlay");

    }
}
