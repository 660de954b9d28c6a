using System;

// The transition page: covers the screen, runs the action once covered, then uncovers.
public class Transition : UIPage
{
	public void TransitTo(Action act)
	{
		Show();
		PuppetMaster.WaitToDo(() => {
			// The new screen is a page: the Page state's puppet (the back key) runs from here.
			PuppetMaster.gameState = GameState.Page;
			act();
			PuppetMaster.WaitToDo(() => Hide(), 10, "transitionUncover");
		}, 10);
	}
}
