using UnityEngine;

public class NewGamePlusShop : MonoBehaviour
{
	public static NewGamePlusShop inst;
	public int numAvailableCandies;
	public void OnPressNewGameButton(UIItem itm) => throw null;
	public void ConfirmAndNewGamePlus() => throw null;
	public void UpdateDust(bool b) => throw null;
}
