/// <summary>
/// The named frames of a texture atlas.
/// </summary>
[System.Serializable]
public class TexturePack
{
    public string[] _frames = new string[0];
}
