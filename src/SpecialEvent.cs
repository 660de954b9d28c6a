/// <summary>
/// Entries of PlayerStats.specialEvents; Ad is the only value.
/// </summary>
public enum SpecialEvent { Ad }
