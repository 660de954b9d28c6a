using System.Collections.Generic;

/// <summary>A movie clip's timeline (MovieClip.clip): its playhead and the frame events of its labels.</summary>
public class MovieClipTimeline
{
	// Frame labels and the frame event each raises eventFrame frames after it.
	static readonly Dictionary<string, string> events = new Dictionary<string, string> { { "kickback", "askForStop" }, { "explode", "explodeForReal" } };
	const int eventFrame = 30;
	internal Caller caller = new Caller();
	string label;
	float frame;
	bool playing;

	public void stop() { playing = false; }
	public void play() { playing = true; }

	internal void gotoAndPlay(string label)
	{
		this.label = label;
		frame = 0;
		playing = true;
	}

	// dt in seconds, 60 frames a second.
	public void OnUpdate(float dt)
	{
		if (!playing) return;
		var before = frame;
		frame += dt * 60;
		string ev;
		if (before < eventFrame && frame >= eventFrame && label != null && events.TryGetValue(label, out ev)) caller.Call(ev);
	}
}
