using UnityEngine;

/// <summary>
/// The player's animal controller. The scripts here only switch it on and off.
/// </summary>
public class Gorrila : MonoBehaviour
{
}
