// Stand-in for 2D Toolkit (tk2d): sprites and text meshes keep their state; nothing is drawn.
using UnityEngine;

public class tk2dBaseSprite : MonoBehaviour
{
    public Color color { get; set; } = Color.white;
    public Vector3 scale { get; set; } = new Vector3(1, 1, 1);
    string sprite;
    public bool SetSprite(string spriteName) { sprite = spriteName; return true; }
}
public class tk2dSprite : tk2dBaseSprite { }
public class tk2dSlicedSprite : tk2dBaseSprite { }
public class tk2dClippedSprite : tk2dBaseSprite
{
    public Vector2 clipTopRight { get; set; } = new Vector2(1, 1);
}
public class tk2dTextMesh : MonoBehaviour
{
    tk2dFontData _font;
    Mesh _mesh;
    public string text { get; set; } = "";
    public Color color { get; set; } = Color.white;
    public MeshFilter meshFilter { get; set; }
    public Mesh mesh => _mesh ??= new Mesh();
    public int wordWrapWidth { get; set; }
    public Vector3 scale { get; set; } = new Vector3(1, 1, 1);
    public TextAnchor anchor { get; set; }
    // The scene's bitmap font; without one, a font named "basic".
    public tk2dFontData font
    {
        get => _font ? _font : (_font = new GameObject("basic").AddComponent<tk2dFontData>());
        set => _font = value;
    }

    // As tk2d's RequireComponent: the text mesh draws through a MeshRenderer and a MeshFilter.
    void Awake()
    {
        if (!GetComponent<MeshRenderer>()) gameObject.AddComponent<MeshRenderer>();
        meshFilter = GetComponent<MeshFilter>();
        if (!meshFilter) meshFilter = gameObject.AddComponent<MeshFilter>();
    }
}
public class tk2dFontData : MonoBehaviour { }
public class tk2dSystem
{
    public static string CurrentPlatform { get; set; } = "1x";
}
