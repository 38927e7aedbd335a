/*
 * Runs the gameplay scene's controls and sounds. Awake hides the banner and preloads an
 * interstitial ad, and Start hooks the goat collision event and the DialogButton click events for
 * pause, resume, restart and main menu, then shows the tutorial on first play. Pause and resume
 * switch the joystick, up/down buttons, health bar, map camera and pause dialog together and set
 * the static time_chek. Each collision plays a fixed sound plus a clip picked by the collided
 * object's name.
 */
using UnityEngine;
using System.Collections;
public class GamePlay : MonoBehaviour 
{
    enum CollisionObjectType
    { 
       livingObjects,
       poles,
       fences,
       vehicals,
	   animals
       
    }
    public GameObject goat;
	public GameObject scoreObject;
    public GameObject timeObject;
    public GameObject joyStick;
   
    public GameObject pauseButton;
    public GameObject pauseDialouge;
    public GameObject tutorialDialouge;
	public GameObject camera,MapCamera;
	public GameObject restartButton,resumeButton,mainMenuButton;
	public AudioClip EagleAttackSound,HunterSound,goatSound,snakeSound ,deerSound,woodHit,catSound,rabbitSound,zebraSound;
	AudioSource mainAudioSource , secondaryAudioSource; 
    /// <summary>
    /// Lets the one pause button both pause and resume.
    /// </summary>
    bool gamePaused = false;
    /// <summary>
    /// Static, so it can be read without a reference to this object: 1 while paused, 0 otherwise.
    /// </summary>
    public static int time_chek = 0;
	public GameObject BeetAnimationButton;

	public GameObject GorrilaObject;
	public Camera MainCam;
	public Camera cam2;

	// Use this for initialization
	void Awake()
	{
                MoPubAds.hideBanner();
                if ( PlayerPrefs.GetInt(GameConstants.remove_Ads_Preference_Tag) != 1)
                {
                    MoPubAds.loadAd(MoPubAds._interstitialOnGpEndId);

                }
		GoogleAnalytics.instance.SendlogForView(GameAnalytics_Views.GAMEPLAY_LEVEL);
	}
	void Start ()
	{
        // Statics keep their value when the scene reloads, so it is cleared here.
        time_chek =0;
		// Removed in OnDisable, so a reloaded scene does not keep calling
		// this instance.
		GorrilaCollisionScript.GoatCollisionWithObjectType_ += goatCollidedWithObjectType;
        // DialogButton events pass the clicked object; these handlers ignore it.
        pauseButton.GetComponent<DialogButton>().TouchDown_Click_Event += pauseButtonAction;
        mainAudioSource = camera.GetComponent<AudioSource>();
		secondaryAudioSource = goat.GetComponent<AudioSource>();

        restartButton.GetComponent<DialogButton>().TouchDown_Click_Event += restartButtonAction;
        resumeButton.GetComponent<DialogButton>().TouchDown_Click_Event += resumeButtonAction;
        mainMenuButton.GetComponent<DialogButton>().TouchDown_Click_Event += mainMenuButtonAction;

        checkTutorialOnGamePlayStart();
	}

    void Update()
    {

    }

    public void goatCollidedWithObjectType(GameObject collisionObject)
    {
        print("Game Play Goat Collision with object :" + collisionObject.transform.parent.tag);
		// The eagle sound plays on the camera's source for every collision, and the chosen clip
		// plays on the goat's source, so both can sound together.
		mainAudioSource.clip = EagleAttackSound;
		mainAudioSource.PlayOneShot (EagleAttackSound);
		AudioClip clipToPlay = returnClipForCollisionObject (collisionObject);
		if (clipToPlay != null) {
			secondaryAudioSource.PlayOneShot (clipToPlay, 1f);
		}

    }

    void checkTutorialOnGamePlayStart()
    {
        if (PlayerPrefs.GetInt("tutorial") != 1)
        {
            tutorialDialouge.SetActive(true);
			// The tutorial is removed after 3 seconds; the "tutorial" key keeps it from appearing
			// on later plays.
			Destroy(tutorialDialouge,3f);
            PlayerPrefs.SetInt("tutorial", 1);
            PlayerPrefs.Save();
        }



    }

    void pauseButtonAction(GameObject obj)
    {
        print(" pause diadasdf  fdgrf");
        if (gamePaused)
        {
            resumeGame();
        }
        else
        {
            pauseGame();
        }
    }

    void pauseGame()
    {
		MapCamera.SetActive (false);
        // Pausing goes ahead only when Objectives.objective_chek is 1; otherwise gamePaused stays
        // false and the next click tries to pause again.
        if (Objectives.objective_chek == 1)
        {
            time_chek = 1;
            JoyStick jStick = joyStick.GetComponent<JoyStick>();
            jStick.joystickEnabled = false;

            pauseDialouge.SetActive(true);
            gamePaused = true;
            pauseButton.SetActive(false);

            // GameObject.Find only returns active objects with exactly these names; resumeGame
            // re-enables the same three.
            GameObject.Find("UpButton").GetComponent<DialogButton>().enabled = false;
            GameObject.Find("DownButton").GetComponent<DialogButton>().enabled = false;
            GameObject.Find("Bar2").GetComponent<HealthBar>().enabled = false;
        }
    }
	/// <summary>
	/// Unlike pauseGame, resuming has no objective check.
	/// </summary>
	void resumeGame()
	{
		MapCamera.SetActive (true);
        time_chek = 0;
		JoyStick jStick = joyStick.GetComponent<JoyStick>();
		jStick.joystickEnabled = true;
		pauseDialouge.SetActive(false);
		gamePaused = false;
		pauseButton.SetActive(true);
		GameObject.Find("Bar2").GetComponent<HealthBar>().enabled = true;

		GameObject.Find("UpButton").GetComponent<DialogButton>().enabled = true;
		GameObject.Find("DownButton").GetComponent<DialogButton>().enabled = true;
	}



    CollisionObjectType getObjectType(GameObject checkObject)
    { 
        // A tag with no matching case falls back to poles; several tags ("cat", "deer", "snake"
        // and others) all map to animals.
        CollisionObjectType objectType = CollisionObjectType.poles;
        string parentTag = checkObject.transform.parent.tag;

        switch (parentTag)
        {
            case "Poles":
                 objectType = CollisionObjectType.poles;
                break;
            case "Fence":
                objectType = CollisionObjectType.fences;
                break;
            case "Living":
                objectType = CollisionObjectType.livingObjects;
                break;
			case "Vehicals":
				objectType = CollisionObjectType.vehicals;
			break;
			case "animal":
				objectType = CollisionObjectType.animals;
				break;
			case "cat":
				objectType = CollisionObjectType.animals;
				break;

			case "container":
				objectType = CollisionObjectType.animals;
				break;

			case "deer":
				objectType = CollisionObjectType.animals;
				break;

			case "snake":
				objectType = CollisionObjectType.animals;
				break;

			case "hipo":
				objectType = CollisionObjectType.animals;
				break;
			case "goat":
				objectType = CollisionObjectType.animals;
				break;
        }

        return objectType;
    }

    int getScore()
    {
        // Reads the current score from the ScoreScript on scoreObject.
        return scoreObject.GetComponent<ScoreScript>().score;
    }

	AudioClip returnClipForCollisionObject(GameObject obj)
	{
		// Matches the object's own name, not its parent's tag, case-sensitively; "Fox" reuses
		// zebraSound, and no match returns null so no second clip plays.
		string objectName = obj.transform.name;
		AudioClip returnClip = null;
		switch (objectName)
		{
		case "Deer":
			returnClip = deerSound;
			break;
		case "GOAT":
			returnClip = goatSound;
			break;
		case "Hunter":
			returnClip = HunterSound;
			break;
		case "Coffin_Box":
			returnClip = woodHit;
			break;
		case "snake":
			returnClip = snakeSound;
			break;
		case "cu_cat":
			returnClip = catSound;
			break;
		case "ZEBRA":
			returnClip = zebraSound;
			break;
		case "RABBIT":
			returnClip = rabbitSound;
			break;
		case "Fox":
			returnClip = zebraSound;
			break;
		}
		return returnClip;
	}

    void restartButtonAction(GameObject obj)
    {
        // The interstitial shows before the reload only when ads have not been removed.
        if (PlayerPrefs.GetInt(GameConstants.remove_Ads_Preference_Tag) != 1)
        {
            
               MoPubAds.showAd(MoPubAds._interstitialOnGpEndId);
         
        }  
        Application.LoadLevel("GamePlay");
    }

    void resumeButtonAction(GameObject obj)
    {
        // The resume button is only visible while paused, so the shared toggle resumes.
        pauseButtonAction(null);
    }

    void mainMenuButtonAction(GameObject obj)
    {
        if (PlayerPrefs.GetInt(GameConstants.remove_Ads_Preference_Tag) != 1)
        {
            MoPubAds.showAd(MoPubAds._interstitialOnGpEndId);
        }
        Application.LoadLevel("Mainmenu2");
    }


    void OnDisable()
    {
        GorrilaCollisionScript.GoatCollisionWithObjectType_ -= goatCollidedWithObjectType;
    }

	IEnumerator AnimationButtonDelay()
	{
		// After 2.7 seconds, switches back from cam2 to MainCam and re-enables the Gorrila
		// component, found on GorrilaObject or its parents, and the BeetAnimationButton.
		yield return new WaitForSeconds(2.7f);
		MainCam.enabled = true;
		cam2.enabled = false;
		GorrilaObject.GetComponentInParent<Gorrila>().enabled=true;
		BeetAnimationButton.GetComponent<DialogButton>().enabled = true;
		
	}
}
