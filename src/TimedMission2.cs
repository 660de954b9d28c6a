public class TimedMission2 : Mission2
{
	public TimedMission2(string id, string trigger, float goal = 1, int level = 1, string group = "", int tier = 1) : base(id, trigger, goal, level, group, tier) => throw null;
	public float currentTime;
}
