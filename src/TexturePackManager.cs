using System;

public static class TexturePackManager
{
    /// <summary>
    /// Shows the pack's frame on the object; false, and the object unchanged, when the pack has no
    /// such frame.
    /// </summary>
    public static bool SetTexturePackOnObject(GUIEd_Object obj, TexturePack pack, string frame)
    {
        if (pack == null || Array.IndexOf(pack._frames, frame) < 0)
            return false;
        obj.imageData.frame = frame;
        return true;
    }
}
