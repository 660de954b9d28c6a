using System;

public static class PuppetMaster
{
	public static GameState gameState;
	public static void WaitToDo(Action act, int frames, string id = null, UpdatePhase updatePhase = UpdatePhase.Update) => throw null;
	public static void CancelWaitToDo(string id) => throw null;
	public static void SetUpdate(Action update, string slot) => throw null;
	public static Puppet GetStaticPuppet(GameState state) => throw null;
}
