/// <summary>Type name not visible in the code (only `GameMaster.sessionStats`): invented.</summary>
public class SessionStats
{
	public string currentChar;
}
