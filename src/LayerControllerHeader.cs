using UnityEngine;

/// <summary>
/// The header layer of a screen.
/// </summary>
public class LayerControllerHeader : MonoBehaviour
{
}
