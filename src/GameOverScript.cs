/*
 * Runs the game over screen. Start reads the round's outcome and figures from PlayerPrefs, shows
 * the matching result panel and buttons with a sound, adds the round's earning to the stored total
 * and may open a rate-us dialog. Update casts a ray from the main camera through the pointer each
 * frame; on mouse-button release over a collider, buttonFunctions compares the hit object with the
 * button fields to reload a scene or close the dialog. The remove-ads button instead uses a
 * DialogButton event that passes to purchaseHandler.
 */
using UnityEngine;

public class GameOverScript : MonoBehaviour 
{
	public GameObject crash,timeUp,levelComplete;
	public GameObject buttons;
	public GameObject restartButton,mainMenuButton,nextButton;
    public GameObject removeAds_Button;
	public  GameObject loading;
	public GameObject earningTxt,totalEarningTxt,timeTxt,levelTxt;
	public GameObject dialog,dialogYesButton,dialogNoButton,dialogFeedbackButton;
	public GameObject camera;

	public AudioClip levelCompleteClip,gameOverClip;
	AudioSource gameOverAudioSource,levelCompleteAudioSource;
	public AudioClip clciksound;
	public int totalEarning;

	RaycastHit hit = new RaycastHit ();
	Ray myRay;
	public GameObject LevelCompleteObject;

    public TextMesh scoreFinal;
    public TextMesh scoreFinal_total;
    public PurchaseHandler purchaseHandler;
	// Use this for initialization
	void Start () 
	{
                // Ads show only while the showAds key is not 1; GameConstants.DisableAds sets it
                // to 1.
                if ( PlayerPrefs.GetInt(GameConstants.remove_Ads_Preference_Tag) != 1)
                {
                    MoPubAds.showBanner();
                    MoPubAds.showAd(MoPubAds._interstitialOnGpEndId);
                }	        


        if (PlayerPrefs.GetInt(GameConstants.remove_Ads_Preference_Tag )== 1)
        {
            removeAds_Button.SetActive(false);
            
        }

        // The handler is attached even when the button was just hidden.
        removeAds_Button.GetComponent<DialogButton>().TouchDown_Click_Event += RemoveAds_OnClick;

		Debug.Log ("player" + PlayerPrefs.GetInt ("Level"));
		// "gameCount" keeps the play counter across sessions; it is read, incremented and saved on
		// every start of this scene.
		GameConstants.gamePlayCount=PlayerPrefs.GetInt("gameCount", GameConstants.gamePlayCount);
		GameConstants.gamePlayCount++;
		PlayerPrefs.SetInt("gameCount", GameConstants.gamePlayCount);
		PlayerPrefs.Save();
		Debug.Log ("count" + GameConstants.gamePlayCount);
		if (PlayerPrefs.GetInt ("RateUs") == 0) 
		{
			if(PlayerPrefs.GetString("rateUs")=="rated")
			{
				dialog.SetActive(false);
			}
			else
			{
				// The count starts at 0, so the dialog first shows on the third game over; the
				// reset to 1 then brings it back every second game over until RateUs becomes 1 or
				// rateUs is "rated".
				if (GameConstants.gamePlayCount == 3) 
				{
					dialog.SetActive (true);
					GameConstants.gamePlayCount = 1;
					PlayerPrefs.SetInt ("gameCount", GameConstants.gamePlayCount);
					PlayerPrefs.Save ();
				}
			}
		}
		LevelCompleteObject =GameObject.Find ("LevelComplete");
		// The stored "GameOver" value picks the panel: "TimeUp", "Crash" or "over", or
		// "LevelComplete"; any other value shows none of them.
		if (PlayerPrefs.GetString ("GameOver") == "TimeUp") 
		{
			// Hides the rate-us dialog on failure even if it was just opened above.
			dialog.SetActive(false);
			gameOverAudioSource = gameObject.AddComponent<AudioSource> ();
			gameOverAudioSource.clip = gameOverClip;
			gameOverAudioSource.Play ();
			timeUp.SetActive (true);
			nextButton.SetActive (false);
			// Restart takes the place of the hidden Next button.
			restartButton.transform.position=nextButton.transform.position;
			LevelCompleteObject.SetActive(false);
		}
		if (PlayerPrefs.GetString ("GameOver") == "Crash" ||  PlayerPrefs.GetString ("GameOver") == "over" ) 
		{
			dialog.SetActive(false);
		    gameOverAudioSource = gameObject.AddComponent<AudioSource> ();
			gameOverAudioSource.clip = gameOverClip;
			gameOverAudioSource.Play ();
			nextButton.SetActive (false);
			restartButton.transform.position=nextButton.transform.position;
			LevelCompleteObject.SetActive(false);
			crash.SetActive (true);
			timeUp.SetActive (false);
		}
		if (PlayerPrefs.GetString ("GameOver") == "LevelComplete") 
		{

			// Unlocks the next level only when the finished level is the highest unlocked one, so
			// replaying an earlier level unlocks nothing.
			if (PlayerPrefs.GetInt ("UnlockedLevel") == PlayerPrefs.GetInt ("Level")) 
			{
				PlayerPrefs.SetInt ("UnlockedLevel", PlayerPrefs.GetInt ("UnlockedLevel") + 1);
			}
			levelCompleteAudioSource = gameObject.AddComponent<AudioSource> ();
			levelCompleteAudioSource.clip = levelCompleteClip;
			levelCompleteAudioSource.Play ();
			if (PlayerPrefs.GetInt ("Level") < GameConstants.totalLevels) 
			{
				levelComplete.SetActive (true);
			}
			// On the final level (totalLevels, 15) Next is hidden because there is no further
			// level.
			if (PlayerPrefs.GetInt ("Level") == GameConstants.totalLevels) 
			{
				levelComplete.SetActive (true);
				nextButton.SetActive (false);
				restartButton.transform.position=nextButton.transform.position;
			}
			LevelCompleteObject.SetActive(true);

        }
		// For example, a stored total of 100 and an earning of 30 give 130, which is stored and
		// shown.
		totalEarning = PlayerPrefs.GetInt ("TotalEarning") + PlayerPrefs.GetInt ("Earning");
		PlayerPrefs.SetInt ("TotalEarning", totalEarning);
		levelTxt.transform.GetComponent<TextMesh> ().text = "" + PlayerPrefs.GetInt ("Level"); 
		timeTxt.transform.GetComponent<TextMesh> ().text = " " + PlayerPrefs.GetInt ("Time")+ " Sec";
		earningTxt.transform.GetComponent<TextMesh> ().text = " " + PlayerPrefs.GetInt ("Earning");
		totalEarningTxt.transform.GetComponent<TextMesh> ().text = " " + PlayerPrefs.GetInt ("TotalEarning");

        scoreFinal.text = PlayerPrefs.GetInt("scoreValue").ToString();
        scoreFinal_total.text = PlayerPrefs.GetInt("scoreValue").ToString(); 
		// This single save also covers the UnlockedLevel and TotalEarning writes above.
		PlayerPrefs.Save ();

	}
	
	// Update is called once per frame
	void Update () 
	{
		Debug.Log ("player" + PlayerPrefs.GetInt ("Level"));
		myRay = Camera.main.ScreenPointToRay(Input.mousePosition);
		// Every button needs a collider to be hit; the action fires on mouse release, not on
		// press.
		if(Physics.Raycast(myRay, out hit))
		{
			if(Input.GetMouseButtonUp(0))
			{
				buttonFunctions(hit);
							
			}	
		}
	}

	void buttonFunctions(RaycastHit mhit)
	{
	
			if(mhit.collider.gameObject == restartButton)
			{
                if ( PlayerPrefs.GetInt(GameConstants.remove_Ads_Preference_Tag) != 1)
                {
                    
                    
                }
				crash.SetActive(false);
				loading.SetActive(true);
				Application.LoadLevel("GamePlay");
			}
			if(mhit.collider.gameObject == mainMenuButton)
			{
				Camera.main.audio.PlayOneShot(clciksound);
				Application.LoadLevel("Level Selection");
			}

			// Next raises "Level" by one and reloads GamePlay, and only below the last level.
			if(mhit.collider.gameObject == nextButton && PlayerPrefs.GetInt("Level")<GameConstants.totalLevels)
			{
				Camera.main.audio.PlayOneShot(clciksound);
				crash.SetActive(false);
				loading.SetActive(true);
			    PlayerPrefs.SetInt("Level",PlayerPrefs.GetInt("Level")+1);
			    Application.LoadLevel("GamePlay");

			}
			if(mhit.collider.gameObject == dialogYesButton)
			{
				Camera.main.audio.PlayOneShot(clciksound);
				mainMenuButton.SetActive(true);
				restartButton.SetActive(true);
				// Closing the dialog restores the buttons, with Next shown only when a higher
				// level exists.
				nextButton.SetActive(PlayerPrefs.GetInt("Level") < GameConstants.totalLevels);
				AGameUtils.rateUsLink();
				// RateUs set to 1 keeps Start from ever showing the dialog again.
				PlayerPrefs.SetInt ("RateUs", 1);
				PlayerPrefs.Save();
				dialog.SetActive(false);
			}
		if(mhit.collider.gameObject == dialogFeedbackButton)
		{
			Camera.main.audio.PlayOneShot(clciksound);
			mainMenuButton.SetActive(true);
			restartButton.SetActive(true);
			nextButton.SetActive(PlayerPrefs.GetInt("Level") < GameConstants.totalLevels);
			SendFeedbackMail();
			dialog.SetActive(false);
		}

			if(mhit.collider.gameObject == dialogNoButton)
			{
				Camera.main.audio.PlayOneShot(clciksound);
				mainMenuButton.SetActive(true);
				restartButton.SetActive(true);
				dialog.SetActive(false);
			// On the last level Next stays hidden and Restart takes its place; otherwise Next
			// comes back only after a level was completed.
			if (PlayerPrefs.GetInt("Level") == GameConstants.totalLevels) 
			{
					nextButton.SetActive(false);
				restartButton.transform.position=nextButton.transform.position;
			}
			else if (PlayerPrefs.GetString("GameOver") == "LevelComplete") 
			{
				nextButton.SetActive(true);
			}
			}

		
	}
	public void SendFeedbackMail()
	{
		AGameUtils.SendFeedbackMail();
	}


    public void RemoveAds_OnClick(GameObject sender)
    {
        // Passes the product id to PurchaseHandler, which handles the purchase from here.
        purchaseHandler.Purchase("myremoveads");
    }
}
