/// <summary>Type name not visible in the code (only `MovieClip.clip`): invented.</summary>
public class MovieClipTimeline
{
	public void stop() => throw null;
	public void play() => throw null;
	public void OnUpdate(float dt) => throw null;
}
