public class UIPage : UIItem
{
	public bool isShown => throw null;
	public void Show(bool instant = false, bool b = false) => throw null;
	public void Hide(bool instant = false, bool b = false) => throw null;
}
