using UnityEngine;

public class Way_Points : MonoBehaviour {


	/// <summary>
	/// This is the current steering target. The reach check measures against
	/// path.nodes[currentNodeIndex] instead.
	/// </summary>
	public Transform objectToMoveTowards;
	
	public PathWay path;
	
	
	public float speed;
	public float turnSpeed;
	public int currentNodeIndex;
	private Transform currentNodeTransform;
	
	public bool isCustomStart = false;
	
	/// <summary>
	/// Movement runs only while this is true. setCustomStartNode sets it; Start and setNewPath clear it.
	/// </summary>
	private bool follow = true;

	// Use this for initialization
	void Start () {

		follow = false;
		Debug.Log("TrainWayPointFollow starts");
		
		if(isCustomStart)
		{
			setCustomStartNode(objectToMoveTowards.gameObject);
			}
		else
		{
			currentNodeTransform = path.nodes[currentNodeIndex];
			}
		
		
		
		}
	
	// Update is called once per frame
	void Update () {

		// The clip is chosen by exact GameObject name, so a renamed object gets no animation.
		if (gameObject.name.Equals("snake")) {
			gameObject.animation.Play ("move_alonge");
				}

		if (gameObject.name.Equals("Deer")) {
			gameObject.animation.Play ("RunLoop");
			}

		if (gameObject.name.Equals("cu_cat")) {
			gameObject.animation.Play ("A_run");
			}

		if (gameObject.name.Equals("ZEBRA")) {
			gameObject.animation.Play ("galop");
		}

		if (gameObject.name.Equals("RABBIT")) {
			gameObject.animation.Play ("run");
		}

		if (gameObject.name.Equals("GOAT")) {
			gameObject.animation.Play ("run");
		}

		if (gameObject.name.Equals("Fox")) {
			gameObject.animation.Play ("run_fast");
		}

		if (follow)
		{
			// Rotate:
			float turnStep = Mathf.Clamp01(turnSpeed * Time.deltaTime);
			transform.rotation = Quaternion.Slerp(
				transform.rotation,
				Quaternion.LookRotation(objectToMoveTowards.position - transform.position), 
				turnStep);
			
			// Forward:
			float distanceStep = Mathf.Clamp01(speed * Time.deltaTime);
			transform.position += transform.forward * distanceStep;
			
			// Debug:
			Debug.DrawLine(transform.position, objectToMoveTowards.position, Color.cyan);
			
			//check if we reached the position			
			checkAndChangeNextNode();
		}

	}
	
	
	public void setNewPath(PathWay newPath)
	{
		Debug.Log("setting New Path for" + gameObject.name);
		
		path = newPath;
		currentNodeIndex=0;
		objectToMoveTowards = path.nodes[currentNodeIndex];
		
		currentNodeTransform = path.nodes[currentNodeIndex];
		
		follow = false;
		
		
		}
	
	
	public void setCustomStartNode(GameObject customStartNode)
	{
		Debug.Log("setting new path with custom node");
		
		for(int i=0; i<path.nodes.Length; i++)
		{
			
			// The first node whose name matches wins. If none matches, the index and target stay
			// as they were, but following still starts.
			if(customStartNode.name == path.nodes[i].name)
			{
				Debug.Log("---->customNodeIndex:" + i);
				currentNodeIndex = i;
				objectToMoveTowards = path.nodes[i];
				
				currentNodeTransform = objectToMoveTowards;
				break;
				}
			
			
			}
		
		
		follow = true;
		
		}
	
	
	
	
	void checkAndChangeNextNode()
	{

		// A node counts as reached within 2 units. An open path keeps its last node as the target.
		if((transform.position - path.nodes[currentNodeIndex].position).magnitude < 2 && (path.isCircular || currentNodeIndex < path.nodes.Length-1))
		{
			currentNodeIndex++;
			objectToMoveTowards = path.nodes[currentNodeIndex % path.nodes.Length];
		}
		
		if(path.isCircular)
		{
			
			// On a circular path the index wraps to 0 once the last node is reached.
			if(path.nodes.Length == currentNodeIndex)
			{
				currentNodeIndex=0;
				objectToMoveTowards = path.nodes[currentNodeIndex];
				
				
				currentNodeTransform = path.nodes[currentNodeIndex];
				
				
				}
			}
		}
	}
