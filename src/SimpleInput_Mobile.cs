using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Touch input: a screen area tracked for steering and a touch rectangle per control, in screen
/// pixels from the bottom-left corner.
/// </summary>
public class SimpleInput_Mobile : SimpleInput
{
    public Rect _screenSpaceToTrackIn;
    public readonly Dictionary<SimpleInputControl, Rect> _controlRects = new Dictionary<SimpleInputControl, Rect>();

    public void setControlRect(SimpleInputControl control, Rect rect)
    {
        _controlRects[control] = rect;
    }
}
