using UnityEngine;

public class spawner : MonoBehaviour {

	public GameObject[] SpawnerObj;
	

	bool chkerLeft = true;

	void Start () {
		
		// One spawn every 1.5 s after 1 s. The position swaps every 0.8 s, so spawns alternate
		// sides irregularly.
		InvokeRepeating ("Ixrotor",1,1.5f);

		InvokeRepeating ("Ixrotor1",0.8f,0.8f);
		}

	void Update () {

		}

	void Ixrotor(){

		int randomIndex = Random.Range(0, SpawnerObj.Length);
		

		GameObject Stone_clone = (GameObject)Instantiate(SpawnerObj[randomIndex], gameObject.transform.position , transform.rotation);

		// Each spawned prefab needs a Rigidbody. The force throws it down and toward -x.
		Stone_clone.rigidbody.AddForce (-700, -1000, 0);

		Destroy (Stone_clone.gameObject,3);


		}
		

	void Ixrotor1(){
		
		Debug.Log (chkerLeft);

		if (chkerLeft) {

		// Toggles between the start position and 2 units along +z.
		gameObject.transform.position += new Vector3(0,0,2);
			
			chkerLeft= false;
		}


		else {
			gameObject.transform.position -= new Vector3(0,0,2);
			
			chkerLeft= true;
		}
		
		}
}
