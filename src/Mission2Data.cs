/// <summary>
/// Saved state of one mission, matched to its mission by id.
/// </summary>
public class Mission2Data
{
	public string id;
	public int slotIndex;
	public Mission2State state;
	public float progress;
}
