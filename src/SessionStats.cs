/// <summary>The session's stats (GameMaster.sessionStats).</summary>
public class SessionStats
{
	public string currentChar;
}
