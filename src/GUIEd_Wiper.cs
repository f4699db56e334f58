/*
 * Drives a gradient wipe on the sibling GUIEd_Object's material. Init switches the object to the
 * wipe-gradient shader and pushes the current wipe and colors, and later changes to _pWipe or
 * SetColors update the material. Awake does nothing, so Init or the _pWipe setter has to run
 * first.
 */
using UnityEngine;

[RequireComponent(typeof(GUIEd_Object))]
public class GUIEd_Wiper : MonoBehaviour {
    private GUIEd_Object _gui = null;
    [SerializeField]
    [Range(0f, 1f)]
    private float _wipe = 0.0f;


    public float _alphaBlend0 = 1;
    public float _alphaBlend1 = 0.8f;
    public Color _colorA = Color.red;
    public Color _colorB = Color.yellow;

    public float _pWipe
    {
        get { return _wipe; }
        set
        {
            _wipe = value;
            if (_gui == null)
                Init();

            if (_gui != null && _gui.imageData != null)
            {
                // Packs the inverted wipe and both alpha blends; with the defaults, a wipe of 0.25
                // gives (0.75, 1, 1, 0.8).
                _gui.imageData.material.SetVector("_Wipe", new Vector4(1 - _wipe, 1f, _alphaBlend0, _alphaBlend1));
            }
        }
    }

    public GUIEd_Object _pGUIObject
    {
        get { return _gui; }
    }

    public void SetColors(Color colorA, Color colorB)
    {
        _colorA = colorA;
        _colorB = colorB;

        // Uses _gui directly, so Init must have run. _colorA goes to the shader's _ColorB and
        // _colorB to its _ColorA.
        _gui.imageData.material.SetColor("_ColorB", _colorA);
        _gui.imageData.material.SetColor("_ColorA", _colorB);
    }

    void Awake()
    {

    }

    public void Init()
    {
        // _gui is set before _pWipe is assigned, so the setter does not re-enter Init.
        _gui = GetComponent<GUIEd_Object>();
        _gui.shader = "Custom/VertexColorUnlit_WipeGradient";
        _pWipe = _wipe;
        SetColors(_colorA, _colorB);
    }

    public void Refresh()
    {
        Init();
    }
}
