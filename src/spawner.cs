/*
 * Every 1.5 s after a 1 s delay it spawns a random prefab, pushes it and destroys it after 3 s.
 * Every 0.8 s it shifts 2 units along z, alternating between two spawn points.
 */
using UnityEngine;

public class spawner : MonoBehaviour {

	public GameObject[] SpawnerObj;
	

	bool onLeftSide = true;

	void Start () {
		
		InvokeRepeating ("SpawnRandomObject",1,1.5f);

		InvokeRepeating ("SwapSpawnSide",0.8f,0.8f);
		}

	void Update () {

		}

	void SpawnRandomObject(){

		// The int overload excludes the maximum, so the index is 0 to Length-1.
		int randomIndex = Random.Range(0, SpawnerObj.Length);
		

		GameObject spawnedObject = (GameObject)Instantiate(SpawnerObj[randomIndex], gameObject.transform.position , transform.rotation);

		spawnedObject.rigidbody.AddForce (-700, -1000, 0);

		Destroy (spawnedObject,3);


		}
		

	void SwapSpawnSide(){
		
		Debug.Log (onLeftSide);

		if (onLeftSide) {

		gameObject.transform.position += new Vector3(0,0,2);
			
			onLeftSide= false;
		}


		else {
			gameObject.transform.position -= new Vector3(0,0,2);
			
			onLeftSide= true;
		}
		
		}
}
