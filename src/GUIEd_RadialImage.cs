/*
 * Ties a fill angle to the material of the GUI element beside it. The element's new material comes
 * from setting the radial shader, and each angle set writes "_Angle" into that material.
 */
using UnityEngine;

/// <summary>
/// Fills the attached object's image radially, up to "_Angle" degrees, through a radial shader.
/// </summary>
[RequireComponent(typeof(GUIEd_Object))]
public class GUIEd_RadialImage : MonoBehaviour
{
    private GUIEd_Object _gui = null;
    private float _angle = 0.0f;

    public float _pAngle
    {
        get { return _angle; }
        set
        {
            _angle = value;
            // A set before Awake finds the element here first.
            if (_gui == null)
                Init();

            if (_gui.imageData != null)
            {
                _gui.imageData.material.SetFloat("_Angle", _angle);
            }
        }
    }

    public GUIEd_Object _pGUIObject
    {
        get { return _gui; }
    }

    void Awake()
    {
        Init();
    }

    void Init()
    {
        _gui = GetComponent<GUIEd_Object>();
        _gui.shader = "Custom/VertexColorUnlit Radial";
    }

    public void Refresh()
    {
        // Refresh pushes the stored angle into the current material again, then redraws the
        // element and its children.
        _pAngle = _angle;
        _gui.Refresh();
    }
}
