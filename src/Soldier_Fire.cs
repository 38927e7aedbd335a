using UnityEngine;
using System.Collections;

public class Soldier_Fire : MonoBehaviour {

	public GameObject actual_Bulet;
	public GameObject cube;
	public Transform Wolf_Player;
	public GameObject Wolf_;
	public float radius_player = 5f;
	public float chek;
	private float distance_player;
	public Transform wolf_mesh;
	public GameObject player;
	public Camera cam1;
	public Camera cam2;
	public int Colision_Chek;
	public int death_chek;
	public GameObject blood;
	public Transform bulet_move_to;
	
	// Use this for initialization

	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	 	// Firing is considered only while the animal is within radius_player (default 5) and its
	 	// "Run" clip is not playing.
	 	distance_player = Vector3.Distance (gameObject.transform.position, Wolf_.transform.position);
		if (distance_player < radius_player && !Wolf_.animation.IsPlaying("Run")) {
			StartCoroutine("FireAfterDelay");
		}

		else {
			StopCoroutine("FireAfterDelay");
		}
	}

	void OnCollisionEnter(Collision collision) {
		if (collision.collider.tag=="Goat") {
			Debug.Log("okkkkkkkkkkkk");
				cam2.enabled = true;
				cam1.enabled = false;
			}
	
	}

	void OnCollisionExit(Collision colision){

		}

		IEnumerator FireAfterDelay() {
			
			yield return new WaitForSeconds(2);

		// chek is a one-shot guard: once it is 1, later FireAfterDelay runs that reach here do nothing.
		if (chek==0) {
				audio.Play ();
				gameObject.animation.Play("FireReady_squat");
				player.GetComponent<Gorrila>().enabled = false;

			gameObject.transform.LookAt(wolf_mesh);
			GameObject bullet ;
			bullet = Instantiate(actual_Bulet,cube.transform.position,cube.transform.rotation)as GameObject;
			bullet.renderer.enabled = true;
				iTween.MoveTo(bullet,iTween.Hash("position",bulet_move_to.position,"EaseType","linear","time",.5f));
				
				chek =1;
			Wolf_.animation.Play("2LegsDeath");

			// Slow motion for the death. WaitForSeconds uses scaled time, so LoadGameOver's 2 s wait
			// lasts about 10 real seconds at 0.2.
			Time.timeScale = 0.2f;
			Destroy(bullet,1);
			StartCoroutine(LoadGameOver());
				
			}
		}
			IEnumerator LoadGameOver() {
				
				yield return new WaitForSeconds(2);

			// The flag is saved before the scene load so it survives the level change.
			PlayerPrefs.SetString("GameOver","over");
			PlayerPrefs.Save();
			// The slow motion ends with the scene.
			Time.timeScale = 1f;
			Application.LoadLevel("Game Over");
			
		}
}
