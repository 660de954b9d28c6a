using UnityEngine;

public class RecipeThumb : MonoBehaviour
{
	public string myRecipe;
	public void UnlockMe() => throw null;
}
