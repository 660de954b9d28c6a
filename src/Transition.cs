using System;

public class Transition : UIPage
{
	public void TransitTo(Action act) => throw null;
}
