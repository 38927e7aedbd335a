/*
 * Collects child transforms as path nodes, dropping entry 0, the object's own transform, and each
 * frame, also in edit mode, draws magenta debug lines linking consecutive nodes.
 */
using UnityEngine;

[ExecuteInEditMode]
public  class PathWay : MonoBehaviour
{

	public Transform[] nodes;
	public bool isCircular;

	// Use this for initialization
	void Start ()
	{
		
		Transform[] transforms = GetComponentsInChildren<Transform> ();

		nodes = new Transform[transforms.Length - 1];
		for (int i=0; i<nodes.Length; i++) {
			nodes [i] = transforms [i + 1];

		}

	}

	// Update is called once per frame
	void Update ()
	{



		for (int i=0; i<nodes.Length-1; i++) {
			Debug.DrawLine (nodes [i].position-Vector3.down, nodes [i + 1].position-Vector3.down, Color.magenta);

		}				

	}

}
