using UnityEngine;

// On the built-in font fallback: shrinks its TextMesh when a line grows wider than myWidth (tk2d's word
// wrap width, in font units; 0 is no limit).
public class TextWidthLimiter : MonoBehaviour
{
	public int myWidth;
	TextMesh tm;
	float size;

	void LateUpdate()
	{
		if(tm == null){
			tm = GetComponent<TextMesh>();
			size = tm.characterSize;
		}
		var lines = tm.text.Split('\n');
		int longest = 0;
		for(int i = lines.Length; i-->0;) longest = Mathf.Max(longest, lines[i].Length);
		// a character is about half an em wide
		float width = longest * tm.fontSize * .5f;
		tm.characterSize = myWidth > 0 && width > myWidth ? size * myWidth / width : size;
	}
}
