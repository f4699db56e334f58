using UnityEngine;

/// <summary>
/// Base of the game's input schemes.
/// </summary>
public class SimpleInput : MonoBehaviour
{
}
