public class MissionTier : MissionDisplayPart2
{
	public void decrease() => throw null;
}
