/*
 * Swaps a tk2dTextMesh for a Unity TextMesh using the built-in Arial font while the current
 * language is one listed in needsDynamic, and swaps back when it is not. OnLocalize runs at the
 * end of the frame after each enable, and wasDynamic makes it act only when the state changes.
 * While the TextMesh exists, Update copies the tk2d text into it. The tk2d materials are kept in
 * lastMaterial until the swap back restores them.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;


public class LocalizedTextMesh : MonoBehaviour {
	Material[] lastMaterial;

	Font _bFont;

	public Font BuiltinFont {
		get {
			if (_bFont == null) {
				_bFont = Resources.GetBuiltinResource<Font>("Arial.ttf");
			}
			return _bFont;
		}
	}

	tk2dTextMesh tktm;
	TextMesh tm;

	void Update () {
		// tm is non-null only between the two swaps, so mirroring stops once
		// UnFallbackToDynamicFontCoroutine clears it.
		if (tm != null && lastText != tktm.text) {
			lastText = tktm.text;
			tm.text = tktm.text;
		}
	}

	void Awake () {
		tktm = GetComponent<tk2dTextMesh>();
	}

	void OnEnable () {
		StartCoroutine(OnLocalize0());
	}

	IEnumerator OnLocalize0 () {
		yield return new WaitForEndOfFrame();
		OnLocalize();
	}

	bool wasDynamic;
	void OnLocalize () {
		if (needsDynamic(I2.Loc.LocalizationManager.CurrentLanguage) && !wasDynamic) {
			wasDynamic = true;
			FallbackToDynamicFont();
		} else if (!needsDynamic(I2.Loc.LocalizationManager.CurrentLanguage) && wasDynamic) {
			wasDynamic = false;

			UnFallbackToDynamicFont();
		}
	}

	void UnFallbackToDynamicFont () {
		if (tm == null) {
			return;
		}
		StartCoroutine(UnFallbackToDynamicFontCoroutine());
	}

	IEnumerator UnFallbackToDynamicFontCoroutine () {
		var txt = tm.text;
		// The TextMesh and width limiter are removed immediately rather than at frame end, before
		// the tk2d mesh is reattached through a new MeshFilter.
		DestroyImmediate(tm);
		DestroyImmediate(GetComponent<TextWidthLimiter>());

		var filt = gameObject.AddComponent<MeshFilter>();
		var tk2dMesh = GetComponent<tk2dTextMesh>();
		tk2dMesh.meshFilter = filt;
		filt.sharedMesh = tk2dMesh.mesh;
		tk2dMesh.enabled = true;
		var meshRendererComponent = GetComponent<MeshRenderer>();
		meshRendererComponent.materials = lastMaterial;
		tk2dMesh.text = txt;
		tm = null;

		yield return new WaitForEndOfFrame();
	}

	bool needsDynamic (string currentLanguage) {
		var toTest = new string[] {
			"Russian", "Japanese", "Korean", "Chinese (Simplified)", "Chinese (Traditional)"
		};
		return Array.IndexOf(toTest, currentLanguage) > -1;
	}
	string lastText;
	void FallbackToDynamicFont () {
		StartCoroutine(FallbackToDynamicFontCoroutine());
	}

	IEnumerator FallbackToDynamicFontCoroutine () {
		DestroyImmediate(GetComponent<MeshFilter>());
		var meshRendererComponent = GetComponent<MeshRenderer>();
		// The tk2d materials are saved here for UnFallbackToDynamicFontCoroutine and replaced by a
		// single empty slot.
		lastMaterial = meshRendererComponent.materials;
		meshRendererComponent.materials = new Material[1];
		var otm = GetComponent<tk2dTextMesh>();
		tm = gameObject.AddComponent<TextMesh>();
		var width = otm.wordWrapWidth;
		tm.fontSize = 30;
		tm.font = BuiltinFont;
		// Character size follows the tk2d scale and is truncated, so a scale.x of 1.5 gives 25.
		tm.characterSize = (int)(otm.scale.x * 17);
		tm.anchor = otm.anchor;

		// Alignment is read from the anchor's name: "MiddleCenter" gives Center, "UpperLeft" gives
		// Left, and anything else gives Right.
		var tmAl = tm.anchor.ToString().ToLower();

		if (tmAl.Contains("center")) {
			tm.alignment = TextAlignment.Center;
		} else if (tmAl.Contains("left")) {
			tm.alignment = TextAlignment.Left;
		} else {
			tm.alignment = TextAlignment.Right;
		}

		tm.lineSpacing = 0.85f;
		tm.fontStyle = FontStyle.Normal;
		tm.text = otm.text;
		gameObject.AddComponent<TextWidthLimiter>().myWidth = width;

		UpdateColor();

		yield return new WaitForEndOfFrame();
	}

	void UpdateColor () {
		var tk2dMesh = GetComponent<tk2dTextMesh>();
		if(tk2dMesh){
			var textMesh = gameObject.GetComponent<TextMesh>();
			var cif = gameObject.GetComponent<CustomColorIfForeign>();
			if(textMesh){
				// When a CustomColorIfForeign is present, its color wins and the TextMesh's prior
				// color is stored in it. Otherwise the tk2d color is copied only for fonts whose
				// name contains "basic" or "sauceu".
				if(cif != null){
					cif.initialColor = textMesh.color;
				}
				textMesh.color = (cif != null) ? cif.color :
				(tk2dMesh.font.name.Contains("basic") || tk2dMesh.font.name.Contains("sauceu") ?
				                                 tk2dMesh.color : textMesh.color);
			}
		}
	}
}
