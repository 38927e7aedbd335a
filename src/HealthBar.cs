/*
 * Drives a shrinking time bar. Each frame a shared 100-second countdown loses the frame time, and
 * the bar's x scale is set to the fraction left. While that fraction sits between 0.6 and 0.7, a
 * prompt naming the next object from a four-slot list is shown and a static flag is raised, so no
 * new prompt appears until the flag is cleared. Once the scale has dropped below zero, a game-over
 * marker is saved and the game-over scene is loaded.
 */
using UnityEngine;

public class HealthBar : MonoBehaviour {
	public float timeBarValue;
	public float totalTime;
	private GameObject lifeAndTimeBar;
	private bool consumeLifeFlag;
	private float timebarOffsetx;
    public GameObject Blinking_Button;
    public TextMesh Blink;
    private GameObject[] Health_Increasing_Animals;
    public static bool Health_Increasing_Animals_bool;
    public static string Health_Increasing_Animals_name;
    /// <summary>
    /// Index of the next prompt in the list; it only grows here, so after four prompts no more are
    /// shown.
    /// </summary>
    public static int i;
    public static float mytime=100;
    // Use this for initialization
    void Start () {
        Health_Increasing_Animals_name = string.Empty;
		mytime = 100;
		totalTime = mytime;
		timeBarValue = gameObject.transform.localScale.x;
        Health_Increasing_Animals_bool = false;
		lifeAndTimeBar = GameObject.Find("life and time");
        // The first three slots come from the "dil" tag lookup and the last from the object named
        // Life.
        Health_Increasing_Animals = new GameObject[4];
        Health_Increasing_Animals[0] = GameObject.FindWithTag("dil");
        Health_Increasing_Animals[1] = GameObject.FindWithTag("dil");
        Health_Increasing_Animals[2] = GameObject.FindWithTag("dil");
        Health_Increasing_Animals[3] = GameObject.Find("Life");
        i = 0;
	}
	
	// Update is called once per frame
	void Update () {
		gameCalculation();
	}

	public void gameCalculation()
	{
		// The test reads the scale set on the previous frame, so the frame that drives it below
		// zero still runs this branch, and the next frame takes the game-over branch.
		if (gameObject.transform.localScale.x >= 0.0f)
			{
           
				mytime = mytime-Time.deltaTime;
            		
                // The scale is the fraction of time left, e.g. 65 of 100 seconds gives 0.65.
                timeBarValue = ((mytime - Time.deltaTime) / totalTime);
                gameObject.transform.localScale = new Vector3(timeBarValue, 1, 1);
                if (gameObject.transform.localScale.x > 0.6f)
                {
                    // With 100 seconds in total, this window is open while about 70 to 60 seconds
                    // remain.
                    if (gameObject.transform.localScale.x < 0.7f && !Health_Increasing_Animals_bool && i < Health_Increasing_Animals.Length)
                    {
                        Health_Increasing_Animals_name = Health_Increasing_Animals[i].name;
                        Blinking_Button.SetActive(true);
                        Blink.text = "       Find " + Health_Increasing_Animals[i].name + "\nTo increase Health";
                        Blink.GetComponentInChildren<SpriteRenderer>().enabled = true;
                        i++;
                        Health_Increasing_Animals_bool = true;
                        Debug.Log("inside life");
                    }
                }
		}
		else
		{
                    PlayerPrefs.SetString("GameOver", "over");
                    PlayerPrefs.Save();
                    Application.LoadLevel("Game Over");
		}
	
		
	}
	
}
