/*
 * Unity wrapper that advances its MovieClipTimeline by each frame's deltaTime and forwards
 * playback and frame-event listeners to it.
 */
using System;
using UnityEngine;

public class MovieClip : MonoBehaviour
{
	public MovieClipTimeline clip = new MovieClipTimeline();
	public void Listen(string frameEvent, Action handler) { clip.caller.Listen(frameEvent, handler); }
	public void Stop() { clip.stop(); }
	public void Play() { clip.play(); }
	public void gotoAndPlay(string label) { clip.gotoAndPlay(label); }

	void Update()
	{
		clip.OnUpdate(Time.deltaTime);
	}
}
