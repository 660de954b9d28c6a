public class Mission2
{
	public Mission2(string id, string trigger, float goal = 1, int level = 1, string group = "", int tier = 1) => throw null;
	public string id;
	public string type;
	public string group;
	public int level;
	public int tier;
	public float goal;
	public string picture;
	public string[] lockIds;
	public Mission2Data data;
	public Mission2State state { get => throw null; set => throw null; }
	public float progress { get => throw null; set => throw null; }
	public bool failed => throw null;
	public bool active => throw null;
	public virtual float progressPercent => throw null;
	public virtual float amountLeft => throw null;
	public float this[string trigger] { get => throw null; set => throw null; }
	public object GetCustomData(string key) => throw null;
	public virtual void Activate() => throw null;
	public virtual void Deactivate() => throw null;
	public virtual void Reset() => throw null;
	protected virtual bool goalReached(Mission2 mission) => throw null;
	protected void Verify() => throw null;
	public void CompleteReset() => throw null;
	public void SetData(Mission2Data data) => throw null;
	public void Initialize() => throw null;
	public void CallBeginGameplay() => throw null;
	public void CallEndGameplay() => throw null;
	public void CallPause() => throw null;
	public void CallResume() => throw null;
	public void PairWithSlot(MissionSlot2 slot) => throw null;
	public void GetCollected() => throw null;
}
