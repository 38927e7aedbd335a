/*
 * Drives the vertical movement of the object named "Player" through a shared static height, in
 * world units per second. The up and down buttons' DialogButton events and the arrow keys set
 * height, and Update moves the controller by it each frame. Touching "Earth" stops motion and
 * blocks descent until the next climb; touching "water" sets watercheck.
 */
using UnityEngine;

public class UP_Down_Button : MonoBehaviour {

	CharacterController character;

	public GameObject Eagle;
	public GameObject upbutton;
	public GameObject DownButton;
	public GameObject jumpButton;


	private RaycastHit hit;
	private Ray myRay;
	private Camera _camera;

	public static bool 	eagleEarthcheck = false;
	public static bool 	eagelGrounded = false;
	public static bool	watercheck = false;

	public static float height = 0;

	// Use this for initialization
	void Start () {
		// These flags are static and live across scene loads, so they are reset here.
		watercheck = false;
		eagelGrounded = false;
		eagleEarthcheck = false;
		// GameObject.Find returns null when no object is named "Player", so that object must exist
		// with a CharacterController.
		character = GameObject.Find ("Player").GetComponent<CharacterController>();
		// Begin starts motion; the Down, Drag and Cancel handlers all set height back to 0.
		upbutton.GetComponent<DialogButton> ().TouchDown_Click_Event += TouchDown_UpButton;
		upbutton.GetComponent<DialogButton> ().TouchBegin_Click_Event += TouchBegin_UpButton;
		upbutton.GetComponent<DialogButton> ().TouchDrag_Click_Event += TouchDrag_UpButton;
		upbutton.GetComponent<DialogButton> ().TouchCancel_Click_Event += TouchCancel_UpButton;

		DownButton.GetComponent<DialogButton> ().TouchDown_Click_Event += TouchDown_DownButton;
		DownButton.GetComponent<DialogButton> ().TouchBegin_Click_Event += TouchBegin_DownButton;
		DownButton.GetComponent<DialogButton> ().TouchDrag_Click_Event += TouchDrag_DownButton;
		DownButton.GetComponent<DialogButton> ().TouchCancel_Click_Event += TouchCancel_DownButton;

		jumpButton.GetComponent<DialogButton> ().TouchBegin_Click_Event += HandleJump_Click_Event;
		}

	void HandleJump_Click_Event (GameObject obj)
	{
		Debug.Log ("water check is : " + watercheck);
		if (watercheck) {
		}
	}

	// Update is called once per frame
	void Update () {


		if (height != 0) {
			Debug.Log(" bool values of eagle EarthCheck" + height);
		   // With height 10 and a 0.02 s frame, the controller rises 0.2 units in that frame.
		   character.Move(Vector3.up * height * Time.deltaTime);}

		if (Input.GetKeyDown (KeyCode.UpArrow)) {
			TouchBegin_UpButton(gameObject);
		}
		
		// Releasing the key calls the TouchDown handler, so TouchDown acts as the release event.
		if (Input.GetKeyUp (KeyCode.UpArrow)) {
			TouchDown_UpButton(gameObject);
		}

		if (Input.GetKeyDown (KeyCode.DownArrow)) {
			TouchBegin_DownButton(gameObject);
		}

		if (Input.GetKeyUp (KeyCode.DownArrow)) {
			TouchDown_DownButton(gameObject);
		}

		}

	void OnCollisionEnter(Collision coll) {
		if (coll.collider.tag == "Earth") {
			
			eagleEarthcheck = true;
			
		
			height = 0;
			}
		
		if (coll.collider.tag == "water") {
			
			watercheck = true;

			
		}
		
		
		}
	
	void TouchBegin_UpButton(GameObject obj)
	{
		gameObject.animation.Play("PA_SharkSnapClip");
		
		eagleEarthcheck = false;

		eagelGrounded = false;
		
		
		height = 10;
		
	}
	
	void TouchDown_UpButton(GameObject obj)
	{
		height = 0;
		
	}
	
	void TouchDrag_UpButton(GameObject obj)
	{
		height = 0;
		
	}
	
	void TouchCancel_UpButton(GameObject obj)
	{
		height = 0;
		
	}
	
	void TouchBegin_DownButton(GameObject obj)
	{
		// Descent is refused after landing on Earth; only TouchBegin_UpButton clears
		// eagleEarthcheck.
		if (!eagleEarthcheck) {
			
			height = -10;
			}
		
	}
	
	void TouchDown_DownButton(GameObject obj)
	{
		height = 0;
		
	}
	
	void TouchDrag_DownButton(GameObject obj)
	{
		height = 0;
		
	}
	
	void TouchCancel_DownButton(GameObject obj)
	{
		height = 0;
		
	}

}
