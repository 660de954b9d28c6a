using System.Collections.Generic;

/// <summary>The current run's stats (GameMaster.playerStats).</summary>
public class PlayerStats
{
	public List<SpecialEvent> specialEvents = new List<SpecialEvent>();
}
