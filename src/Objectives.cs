/*
 * Runs one level's objectives: it reads the saved "Level" value, sets a target count for each kind
 * of object, and shows those targets on an objectives dialog. Collision events from
 * GorrilaCollisionScript lower a count based on the tag of the collided object's parent. Update
 * checks every frame whether every count is 0 or -1, and if so stores the score and loads the
 * "Game Over" scene. The play button hides the dialog and enables the joystick, timer and health
 * bar. The help button reopens the dialog to show progress. Start subscribes to the collision
 * event and OnDisable unsubscribes.
 */
using UnityEngine;
public class Objectives : MonoBehaviour
{
	/// <summary>
	/// Starting target for each kind, copied once at the end of initializeValuesPerLevel and used
	/// as the denominator in the "done/total" progress text.
	/// </summary>
	int totalcatCount;
	int totalwaleCount;
	int totalfishCount;
	int totaldeerCount;
	int totalgoatCount;
	int totalsnakeCount;
	int totalHunterCount;
	int totalFoxCount;

	public GameObject objectivesDialouge;
	public GameObject MapCamera;
	public GameObject waleObjective;
	public GameObject catObjective;
	public GameObject fishObjective;
	public GameObject deerObjective;
	public GameObject goatObjective;
	public GameObject snakeObjective;
	public GameObject HunterObjective;
	public GameObject FoxObjective;
	public GameObject playButton;
	public GameObject helpButton;
	public GameObject gameTimer;
    GamePlay gamePlayScript;
	/// <summary>
	/// Anchor points for the objective icons; initializeValuesPerLevel moves each icon used in a
	/// level onto place1, place2, place3 in turn, so the icons sit next to each other.
	/// </summary>
	public GameObject place1;
	public GameObject place2;
	public GameObject place3;
	public GameObject place4;
	public GameObject place5;
	public GameObject place6;
	public GameObject place7;
	public GameObject place8;
	/// <summary>
	/// Static, so it is shared by every instance and readable without a reference; it is 0 while
	/// the objectives dialog is up (Start, help) and 1 once play is pressed.
	/// </summary>
	public static int objective_chek;
	public GameObject pause_Dialog;
	public GameObject BAr_Life;
	public GameObject BAr_Life1;
	public GameObject LifeImage;
	
	/// <summary>
	/// Remaining count per kind, where -1 means the kind is not an objective in this level.
	/// checkLevelForComplete treats -1 like 0, and setObjectiveIconsOnDialouge skips negative
	/// counts, so those icons are left as the scene set them.
	/// </summary>
	int fishCount = -1;
	int waleCount = -1;
	int catCount = -1;
	int deerCount = -1;
	int goatCount = -1;
	int snakeCount = -1;
	int HunterCount = -1;
	int FoxCount = -1;

	/// <summary>
	/// Selects the dialog text format: "xN" (target only) until the help button is first pressed,
	/// then "done/total".
	/// </summary>
	bool firstDisplay = true;

	// Use this for initialization
	void Start () {
		// A static field keeps its value across scene loads, so it is reset here for each new
		// level.
		objective_chek = 0;
        gamePlayScript = gameObject.GetComponent<GamePlay>();
        // Movement stays off while the objectives dialog is showing; playGameButtonAction turns it
        // back on.
        gamePlayScript.joyStick.GetComponent<JoyStick>().joystickEnabled = false;
        // The handler is added to a static event, so it must be removed again in OnDisable, or the
        // event would keep calling a disabled or destroyed component.
        GorrilaCollisionScript.GoatCollisionWithObjectType_ += goatCollidedWithObjectType;
        playButton.GetComponent<DialogButton>().TouchDown_Click_Event += playGameButtonAction;
        
        helpButton.GetComponent<DialogButton>().TouchDown_Click_Event += helpGameButtonAction;
		
		// GetInt returns 0 if the key was never set. Level 0 skips the dialog, starts play at once
		// and hides the help button. Any level above 0 gets counts and icons. A level above 15
		// matches no case, so every count stays -1 and the level counts as complete on the first
		// Update.
		int level = PlayerPrefs.GetInt("Level");

        if (level > 0)
        {
            initializeValuesPerLevel();
            setObjectiveIconsOnDialouge();
        } 
        else
        {
			playGameButtonAction(null);
			helpButton.SetActive (false);
        }

	}

    private void Update()
    {
        // Checked every frame; when it is true, the score is written to "Earning" on each frame
        // until the scene changes.
        if (checkLevelForComplete())
        {
            PlayerPrefs.SetInt("Earning", gamePlayScript.scoreObject.GetComponent<ScoreScript>().score);
            int level = PlayerPrefs.GetInt("Level");
            // In level 0 every count stays -1, so the check is true at once. This guard keeps that
            // mode from jumping straight to the Game Over scene.
            if (level > 0)
            {
                Application.LoadLevel("Game Over");
            }  
        }
		Debug.Log ("hunter count is : "+HunterCount);
    }

    /// <summary>
    /// The tag is read from the parent of the collided object, not from the object itself.
    /// Afterwards the collided object is retagged "Untagged", except when the parent's tag is
    /// "hunt".
    /// </summary>
    public void goatCollidedWithObjectType(GameObject collisionObject)
    {
        string tag = collisionObject.transform.parent.tag;
        Debug.Log("Objectives Goat Collision with object :" + tag);
        decreaseCountAccordingtoTag(tag);

        if (tag != "hunt")
        {
            collisionObject.transform.tag = "Untagged";
        }
    }
    
    /// <summary>
    /// Only fish, wale and Hunter counts are set by any case; cat, deer, goat, snake and fox stay
    /// at -1 for every level. For example, level 2 gives fish 3, wale 2 and hunter 2, with their
    /// icons on place1, place2 and place3.
    /// </summary>
    void initializeValuesPerLevel()
    {
        int level = PlayerPrefs.GetInt("Level");
        switch (level)
        {
            case 1:
                fishCount = 3;
                HunterCount = 1;
                fishObjective.transform.position = place1.transform.position;
                HunterObjective.transform.position = place2.transform.position;
                break;
            case 2:
                fishCount = 3;
                waleCount = 2;
                HunterCount = 2;
                fishObjective.transform.position = place1.transform.position;
                waleObjective.transform.position = place2.transform.position;
                HunterObjective.transform.position = place3.transform.position;
                break;
            case 3:
                fishCount = 4;
                waleCount = 1;
                HunterCount = 2;
                fishObjective.transform.position = place1.transform.position;
                waleObjective.transform.position = place2.transform.position;
                HunterObjective.transform.position = place3.transform.position;
                break;
            case 4:
                waleCount = 3;
                HunterCount = 3;                
                waleObjective.transform.position = place1.transform.position;
                HunterObjective.transform.position = place2.transform.position;
                break;
            case 5:
                HunterCount = 2;
                HunterObjective.transform.position = place1.transform.position;
                break;
            case 6:
                fishCount = 4;
                waleCount = 3;
                HunterCount = 2;
                fishObjective.transform.position = place1.transform.position;
                waleObjective.transform.position = place2.transform.position;
                HunterObjective.transform.position = place3.transform.position;
                break;
            case 7:
                fishCount = 2;
                HunterCount = 4;
                fishObjective.transform.position = place1.transform.position;
                HunterObjective.transform.position = place2.transform.position;
                break;
            case 8:
                fishCount = 6;
                waleCount = 2;
                HunterCount = 2;
                fishObjective.transform.position = place1.transform.position;
                waleObjective.transform.position = place2.transform.position;
                HunterObjective.transform.position = place3.transform.position;                
                break;
            case 9:
                fishCount = 5;
                waleCount = 1;                
                HunterCount = 3;
                fishObjective.transform.position = place1.transform.position;
                waleObjective.transform.position = place2.transform.position;
                HunterObjective.transform.position = place3.transform.position;                
                break;
            case 10:
                fishCount = 6;
                waleCount = 6;
                fishObjective.transform.position = place1.transform.position;
                waleObjective.transform.position = place2.transform.position;
                break;
            case 11:
                fishCount = 10;
                waleCount = 5;                
                HunterCount = 2;
                fishObjective.transform.position = place1.transform.position;
                waleObjective.transform.position = place2.transform.position;
                HunterObjective.transform.position = place3.transform.position;
                break;
            case 12:
                fishCount = 5;
                HunterCount = 6;
                fishObjective.transform.position = place1.transform.position;
                HunterObjective.transform.position = place2.transform.position;
                break;
            case 13:
                HunterCount = 8;
                HunterObjective.transform.position = place1.transform.position;
                break;
            case 14:
                fishCount = 8;
                HunterCount = 7;
                fishObjective.transform.position = place1.transform.position;
                HunterObjective.transform.position = place2.transform.position;
                break;
            case 15:
                fishCount = 8;
                waleCount = 4;
                HunterCount = 3;
                fishObjective.transform.position = place1.transform.position;
                waleObjective.transform.position = place2.transform.position;
                HunterObjective.transform.position = place3.transform.position;                
                break;
        }
        // The totals must be copied after the switch and before any collision lowers a count, or
        // the progress text would show a wrong denominator.
        totalwaleCount = waleCount;
        totalcatCount = catCount;
        totalfishCount = fishCount;
        totaldeerCount = deerCount;
        totalgoatCount = goatCount;
        totalsnakeCount = snakeCount;
        totalHunterCount = HunterCount;
        totalFoxCount = FoxCount;
    }

    /// <summary>
    /// Each count is lowered by one but never below zero. A count of -1 also fails the &gt; 0 test,
    /// so hits on kinds that are not in this level change nothing. Tags not listed here are
    /// ignored. Hunters are matched by the "hunter_parent" tag.
    /// </summary>
    void decreaseCountAccordingtoTag(string tag)
    {
        switch (tag)
        {
            case "wale":
                if (waleCount > 0)
                {
                    waleCount--;
                }
                break;
            case "cat":
                if (catCount > 0)
                {
                    catCount--;
                }
                break;
            case "fish":
                if (fishCount > 0)
                {
                    fishCount--;
                }
                break;
            case "deer":
                if (deerCount > 0)
                {
                    deerCount--;
                }
                break;
            case "snake":
                if (snakeCount > 0)
                {
                    snakeCount--;
                }
                break;
            case "goat":
                if (goatCount > 0)
                {
                    goatCount--;
                }
                break;
            case "hunter_parent":
                if (HunterCount > 0)
                {
                    HunterCount--;
                }
                break;
            case "fox":
                if (FoxCount > 0)
                {
                    FoxCount--;
                }
                break;
        }
    }
    /// <summary>
    /// The level is complete only when every count is 0 or -1. For example, level 1 (fish 3, hunter
    /// 1) needs three "fish" hits and one "hunter_parent" hit. Each time it returns true, it also
    /// writes "GameOver" = "LevelComplete" and saves PlayerPrefs.
    /// </summary>
    bool checkLevelForComplete()
    {
        if (waleCount == 0 || waleCount == -1)
        {
            if (catCount == 0 || catCount == -1)
            {
                if (fishCount == 0 || fishCount == -1)
                {
                    if (deerCount == 0 || deerCount == -1)
                    {
                        if (goatCount == 0 || goatCount == -1)
                        {
                            if (snakeCount == 0 || snakeCount == -1)
                            {
                                if (HunterCount == 0 || HunterCount == -1)
                                {
                                    if (FoxCount == 0 || FoxCount == -1)
                                    {
                                        // Level Complete
                                        PlayerPrefs.SetString("GameOver", "LevelComplete");
                                        PlayerPrefs.Save();
                                        return true;
                                    }                                    
                                }
                            }
                        }
                    }
                }
            }
        }        
        return false;
    }

    /// <summary>
    /// Each count of 0 or more activates its icon and writes that icon's child TextMesh. Example:
    /// with a fish total of 3, the first display reads "x3"; after two fish hits, fishCount is 1
    /// and the help dialog reads "2/3".
    /// </summary>
    void setObjectiveIconsOnDialouge()
    {
        if (waleCount >= 0)
        {
            waleObjective.SetActive(true);
            if (firstDisplay)
            {
                waleObjective.GetComponentInChildren<TextMesh>().text = "x" + waleCount.ToString();
            } else 
            {
                waleObjective.GetComponentInChildren<TextMesh>().text = (totalwaleCount - waleCount).ToString() + "/" + totalwaleCount.ToString();                
            }
        }

        if (catCount >= 0)
        {
            catObjective.SetActive(true);
            if (firstDisplay)
            {
                catObjective.GetComponentInChildren<TextMesh>().text = "x" + catCount.ToString();
            } else 
            {
                catObjective.GetComponentInChildren<TextMesh>().text = (totalcatCount - catCount).ToString() + "/" + totalcatCount.ToString();                
            }
        }

        if (fishCount >= 0)
        {
            fishObjective.SetActive(true);
            if (firstDisplay)
            {
                fishObjective.GetComponentInChildren<TextMesh>().text = "x" + fishCount.ToString();           
			}else 
            {
                fishObjective.GetComponentInChildren<TextMesh>().text = (totalfishCount - fishCount).ToString() + "/" + totalfishCount.ToString();                
            }
        }

        if (deerCount >= 0)
        {
            deerObjective.SetActive(true);
            if (firstDisplay)
            {
                deerObjective.GetComponentInChildren<TextMesh>().text = "x" + deerCount.ToString();
            } else 
            {
                deerObjective.GetComponentInChildren<TextMesh>().text = (totaldeerCount - deerCount).ToString() + "/" + totaldeerCount.ToString();
            }
        }

        if (goatCount >= 0)
        {
            goatObjective.SetActive(true);
            if (firstDisplay)
            {
                goatObjective.GetComponentInChildren<TextMesh>().text = "x" + goatCount.ToString();
            } else 
            {
                goatObjective.GetComponentInChildren<TextMesh>().text = (totalgoatCount - goatCount).ToString() + "/" + totalgoatCount.ToString();
            }
        }

        if (snakeCount >= 0)
        {
            snakeObjective.SetActive(true);
            if (firstDisplay)
            {
                snakeObjective.GetComponentInChildren<TextMesh>().text = "x" + snakeCount.ToString();
			}else 
            {
                snakeObjective.GetComponentInChildren<TextMesh>().text = (totalsnakeCount - snakeCount).ToString() + "/" + totalsnakeCount.ToString();
            }
        }

        if (HunterCount >= 0)
        {
            HunterObjective.SetActive(true);
            if (firstDisplay)
            {
                HunterObjective.GetComponentInChildren<TextMesh>().text = "x" + HunterCount.ToString();
            } else 
            {
                HunterObjective.GetComponentInChildren<TextMesh>().text = (totalHunterCount - HunterCount).ToString() + "/" + totalHunterCount.ToString();                
            }
        }

        if (FoxCount >= 0)
        {
            FoxObjective.SetActive(true);
            if (firstDisplay)
            {
                FoxObjective.GetComponentInChildren<TextMesh>().text = "x" + FoxCount.ToString();
            } else 
            {
                FoxObjective.GetComponentInChildren<TextMesh>().text = (totalFoxCount - FoxCount).ToString() + "/" + totalFoxCount.ToString();                
            }
        }
    }

    /// <summary>
    /// The argument is not used, which is why Start can call this with null. It hides the dialog
    /// and enables map camera, help button, timer and joystick. Level 0 hides both life bars and
    /// the life image instead of enabling the HealthBar.
    /// </summary>
    void playGameButtonAction(GameObject obj)
    {
        MapCamera.SetActive(true);
		helpButton.SetActive (true);
        objective_chek = 1;
        gameTimer.SetActive(true);
        objectivesDialouge.SetActive(false);
        gamePlayScript.joyStick.GetComponent<JoyStick>().joystickEnabled = true;
		if(PlayerPrefs.GetInt("Level") != 0)
		{
			BAr_Life.GetComponent<HealthBar>().enabled = true;			
		}
		else
		{
			BAr_Life.SetActive(false);
			BAr_Life1.SetActive(false);
			LifeImage.SetActive(false);
		}
         
    }

    /// <summary>
    /// Does nothing while the pause dialog is active in the hierarchy. Otherwise it pauses input,
    /// reopens the dialog and clears firstDisplay for good, so this and every later display shows
    /// progress instead of the bare target.
    /// </summary>
    void helpGameButtonAction(GameObject obj)
    {
		if(!pause_Dialog.activeInHierarchy)
		{
			MapCamera.SetActive(false);
			objective_chek = 0;
			firstDisplay = false;
			objectivesDialouge.SetActive(true);
			gamePlayScript.joyStick.GetComponent<JoyStick>().joystickEnabled = false;
	

			setObjectiveIconsOnDialouge();
		}
	}

    private void OnDisable()
    {
        // Pairs with the subscription in Start.
        GorrilaCollisionScript.GoatCollisionWithObjectType_ -= goatCollidedWithObjectType;
    }

}
