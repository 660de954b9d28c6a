using System.Collections.Generic;

/// <summary>Type name not visible in the code (only `GameMaster.playerStats`): invented.</summary>
public class PlayerStats
{
	public List<SpecialEvent> specialEvents = new List<SpecialEvent>();
}
