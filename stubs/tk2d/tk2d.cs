using System;
using System.Collections;
using System.Collections.Generic;

public class tk2dBaseSprite : UnityEngine.MonoBehaviour
{
    public UnityEngine.Color color { get => throw null; set => throw null; }
    public UnityEngine.Vector3 scale { get => throw null; set => throw null; }
    public bool SetSprite(string spriteName) => throw null;
}
public class tk2dSprite : tk2dBaseSprite { }
public class tk2dSlicedSprite : tk2dBaseSprite { }
public class tk2dClippedSprite : tk2dBaseSprite
{
    public UnityEngine.Vector2 clipTopRight { get => throw null; set => throw null; }
}
public class tk2dTextMesh : UnityEngine.MonoBehaviour
{
    public string text { get => throw null; set => throw null; }
    public UnityEngine.Color color { get => throw null; set => throw null; }
    public UnityEngine.MeshFilter meshFilter { get => throw null; set => throw null; }
    public UnityEngine.Mesh mesh => throw null;
    public int wordWrapWidth { get => throw null; set => throw null; }
    public UnityEngine.Vector3 scale { get => throw null; set => throw null; }
    public UnityEngine.TextAnchor anchor { get => throw null; set => throw null; }
    public tk2dFontData font { get => throw null; set => throw null; }
}
public class tk2dFontData : UnityEngine.MonoBehaviour { }
public class tk2dSystem
{
    public static string CurrentPlatform { get => throw null; set => throw null; }
}
