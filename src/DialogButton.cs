using UnityEngine;

/// <summary>
/// A touch button on a collider. It reads the pointer the way GameOverScript does, a ray from
/// Camera.main hitting this collider, and does nothing while disabled.
/// </summary>
public class DialogButton : MonoBehaviour
{
    /// <summary>Pressed on the button.</summary>
    public event System.Action<GameObject> TouchBegin_Click_Event;
    /// <summary>Released on the button after a press on it.</summary>
    public event System.Action<GameObject> TouchDown_Click_Event;
    /// <summary>The held pointer left the button.</summary>
    public event System.Action<GameObject> TouchDrag_Click_Event;
    /// <summary>The button was disabled while held.</summary>
    public event System.Action<GameObject> TouchCancel_Click_Event;

    bool pressed;
    RaycastHit hit = new RaycastHit();

    void Update()
    {
        bool over = Camera.main != null && Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit)
            && hit.collider.gameObject == gameObject;
        if (Input.GetMouseButtonDown(0) && over)
        {
            pressed = true;
            raise(TouchBegin_Click_Event);
        }
        else if (pressed && Input.GetMouseButtonUp(0))
        {
            pressed = false;
            if (over)
            {
                raise(TouchDown_Click_Event);
            }
        }
        else if (pressed && !over)
        {
            pressed = false;
            raise(TouchDrag_Click_Event);
        }
    }

    void OnDisable()
    {
        if (pressed)
        {
            pressed = false;
            raise(TouchCancel_Click_Event);
        }
    }

    void raise(System.Action<GameObject> clickEvent)
    {
        if (clickEvent != null)
        {
            clickEvent(gameObject);
        }
    }
}
