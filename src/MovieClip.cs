using System;
using UnityEngine;

public class MovieClip : MonoBehaviour
{
	public MovieClipTimeline clip;
	public void Listen(string frameEvent, Action handler) => throw null;
	public void Stop() => throw null;
	public void Play() => throw null;
	public void gotoAndPlay(string label) => throw null;
}
