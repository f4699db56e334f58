using UnityEngine;

/// <summary>
/// A GUI element that shows a movie played by its VideoPlayer.
/// </summary>
public class GUIEd_Video : MonoBehaviour
{
    public VideoPlayer _player;
}
