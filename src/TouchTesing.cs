/*
 * Moves a cube with the pointer by mapping screen positions to world space. On Android it walks
 * every touch each frame and records or clears a tracked finger id per touch phase, but only logs
 * those phases. On other platforms the left mouse button drives beginFunction on press,
 * moveFunction while held and upFunction on release, so the cube follows the cursor while the
 * button is down.
 */
using UnityEngine;

public class TouchTesing : MonoBehaviour {

    public GameObject cube;
    Transform currentPos;
    float fingerid = -1;


    Vector2 beginPoint;
    Plane plane;


    public float radius = 2f;

	// Use this for initialization
	void Start () {
        currentPos = cube.transform;
        currentPos.position = cube.transform.position;
	}

	// Update is called once per frame
	void Update () {


        if (Application.platform == RuntimePlatform.Android)
        {
            int touchcount = Input.touchCount;
            if (touchcount > 0)
            {
                for (int i = 0; i < touchcount; i++)
                {
                    Touch touch = Input.GetTouch(i);
                    switch (touch.phase)
                    {
                        case TouchPhase.Began:
                            // Whichever finger began most recently becomes the tracked one,
                            // replacing any earlier id.
                            fingerid = touch.fingerId;
                            Debug.Log("I am in touchBegan Phase");
                            break;
                        case TouchPhase.Moved:
                            if (touch.fingerId == fingerid)
                            {

                                Debug.Log("I am in touchMoved Phase");
                            }
                            break;
                        case TouchPhase.Ended:
                            if (touch.fingerId == fingerid)
                            {

                                Debug.Log("I am in touchEnded Phase");
                            }
                            // This runs for any finger that ends, not just the tracked one, so
                            // lifting any finger resets the id to -1.
                            fingerid = -1;
                            break;
                        default:
                            break;

                    }

                }
            }

        }

        else
        {

            // These checks are independent, so on the press frame both GetMouseButtonDown and
            // GetMouseButton are true, and beginFunction and moveFunction both run.
            if (Input.GetMouseButtonDown(0))
            {
                beginFunction(new Vector2(Input.mousePosition.x, Input.mousePosition.y));
                Debug.Log("I am in GetMouseButtonDown Phase");
            }
            if (Input.GetMouseButton(0))
            {
                moveFunction(new Vector2(Input.mousePosition.x, Input.mousePosition.y));
                Debug.Log("I am in GetMouseButton Phase");
            }
            if (Input.GetMouseButtonUp(0))
            {
                upFunction(new Vector2(Input.mousePosition.x, Input.mousePosition.y));
                Debug.Log("I am in GetMouseButtonUp Phase");
            }
        }
    }

    void beginFunction(Vector2 touch)
    {
        // The pointer's screen point, taken at the cube's depth from the camera, is its new position.
        Vector3 newPosition = Camera.main.ScreenToWorldPoint(new Vector3(touch.x, touch.y, Camera.main.WorldToScreenPoint(cube.transform.position).z));
        beginPoint = new Vector2(touch.x, touch.y);
        cube.transform.position = newPosition;

    }
    void moveFunction(Vector2 touch)
    {

        // The depth is read again from the cube's current position each call, so while dragging
        // the cube stays at the same distance along the camera's view axis.
        Vector3 newPosition = Camera.main.ScreenToWorldPoint(new Vector3(touch.x, touch.y, Camera.main.WorldToScreenPoint(cube.transform.position).z));
        cube.transform.position = newPosition;

    }
    void upFunction(Vector2 touch)
    {

    }

}
