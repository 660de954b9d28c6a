// Shows the tier: the number of cards a collect flips, one less per flipped card.
public class MissionTier : MissionDisplayPart2
{
	int number;

	public override void update(Mission2 mission2, bool updateProgress)
	{
		if(updateProgress && !isProgressDisplay) return;
		number = mission2.tier;
		Show();
	}

	public void decrease()
	{
		number--;
		Show();
	}

	void Show()
	{
		GetComponent<tk2dTextMesh>().text = number.ToString();
	}
}
