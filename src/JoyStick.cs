using UnityEngine;

/// <summary>
/// The on-screen joystick. Objectives and GamePlay switch it with joystickEnabled.
/// </summary>
public class JoyStick : MonoBehaviour
{
    public bool joystickEnabled = true;
}
