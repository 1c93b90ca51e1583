using UnityEngine;

public static class SpriteManager
{
    /// <summary>
    /// The sprite of that file name from Resources, which takes the name without its extension.
    /// </summary>
    public static Sprite Load(string fileName)
    {
        return Resources.Load<Sprite>(System.IO.Path.GetFileNameWithoutExtension(fileName));
    }
}
