using UnityEngine;

/// <summary>
/// A GUI element: an image part and a text part in one screen area. There is no renderer, so the
/// element's state is what it shows.
/// </summary>
public class GUIEd_Object : MonoBehaviour
{
    public class ImageData
    {
        public Material material = new Material();
        public float alphaInShader = 1f;
        /// <summary>
        /// The atlas frame shown.
        /// </summary>
        public string frame;
    }

    public class TextData
    {
        public float alphaInShader = 1f;
    }

    public string guiText = string.Empty;
    public bool visible = true;
    public ImageData imageData = new ImageData();
    public TextData textData = new TextData();
    public Color32 topLeft = new Color32(255, 255, 255, 255);
    public Color32 topRight = new Color32(255, 255, 255, 255);
    public Color32 bottomLeft = new Color32(255, 255, 255, 255);
    public Color32 bottomRight = new Color32(255, 255, 255, 255);
    public GUIAnchor.LockAspect lockaspect = GUIAnchor.LockAspect.None;
    /// <summary>
    /// The element's area as fractions of the screen, from the top-left corner.
    /// </summary>
    public Rect _screenArea;

    private string _shader;
    private float _alpha = 1f;

    /// <summary>
    /// Setting another shader gives the image a new material with that shader.
    /// </summary>
    public string shader
    {
        get { return _shader; }
        set
        {
            if (value == _shader)
                return;
            _shader = value;
            if (imageData != null)
                imageData.material = new Material();
        }
    }

    public float alphaInShader
    {
        get { return _alpha; }
        set
        {
            _alpha = value;
            if (imageData != null) imageData.alphaInShader = value;
            if (textData != null) textData.alphaInShader = value;
        }
    }

    void Awake()
    {
        new GameObject("image anchor").transform.parent = transform;
    }

    /// <summary>
    /// The element's area in screen pixels, from the top-left corner.
    /// </summary>
    public Rect GetRawScreenBounds()
    {
        return new Rect(_screenArea.x * Screen.width, _screenArea.y * Screen.height, _screenArea.width * Screen.width, _screenArea.height * Screen.height);
    }

    public void Refresh()
    {
        Refresh(true);
    }

    /// <summary>
    /// Redraws the element: its parts take its alpha again, and with children its child elements
    /// redraw too.
    /// </summary>
    public void Refresh(bool children)
    {
        alphaInShader = _alpha;
        if (!children)
            return;
        foreach (Transform child in transform)
        {
            GUIEd_Object gui = child.GetComponent<GUIEd_Object>();
            if (gui != null)
                gui.Refresh(true);
        }
    }
}
