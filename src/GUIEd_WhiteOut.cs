/*
 * Drives a blend value into the material of the sibling GUIEd_Object. Init switches that object to
 * the "Custom/VertexColorUnlit Colerp" shader, and setting _pBlend writes the value to the
 * material's _Blend float.
 */
using UnityEngine;

[RequireComponent(typeof(GUIEd_Object))]
public class GUIEd_WhiteOut : MonoBehaviour {
    private GUIEd_Object _gui = null;
    [Range(0f, 1f)] [SerializeField]
    private float _blend = 0.0f;

    public float _pBlend
    {
        get { return _blend; }
        set
        {
            _blend = value;
            // Lazy Init lets the setter work even when it runs before Awake.
            if (_gui == null)
                Init();

            if (_gui != null && _gui.imageData != null)
            {
                _gui.imageData.material.SetFloat("_Blend", _blend);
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
        _gui.shader = "Custom/VertexColorUnlit Colerp";
    }
}
