using UnityEngine;

// The time-travel shop (sc_newGamePlusShop): the free candies and the dust, and the time travel itself.
public class NewGamePlusShop : MonoBehaviour
{
	public static NewGamePlusShop inst => UI.Get<NewGamePlusShop>("sc_newGamePlusShop");
	public int numAvailableCandies => FPI.GetAmountOfFreeCandies();

	void OnShow() => UpdateDust(false);

	public void OnPressNewGameButton(UIItem itm)
	{
		UI.GetPage("pop_confirmNewGamePlus").Show();
	}

	public void ConfirmAndNewGamePlus()
	{
		FPI.inst.NewGamePlusActivate3();
	}

	// animate: the gauge moves instead of jumping.
	public void UpdateDust(bool animate)
	{
		var p = SaveObject.Get<Progress>();
		GetComponentInChildren<CandyBar>().UpdateGauge((int)p.candiesTotal, FPI.amountOfAssignedCandies, (long)p.candyDust, !animate);
	}
}
