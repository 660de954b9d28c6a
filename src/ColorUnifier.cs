using UnityEngine;

// One colour for every tk2d sprite and text mesh under this object.
public class ColorUnifier : MonoBehaviour
{
	Color col = Color.white;
	public Color color {
		get { return col; }
		set {
			col = value;
			var sprites = GetComponentsInChildren<tk2dBaseSprite>();
			for (int i = sprites.Length; i-->0;) {
				sprites[i].color = value;
			}
			var texts = GetComponentsInChildren<tk2dTextMesh>();
			for (int i = texts.Length; i-->0;) {
				texts[i].color = value;
			}
		}
	}
}
