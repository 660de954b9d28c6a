using UnityEngine;

public class ModEntry : MonoBehaviour
{
	public void Setup(Mod mod) => throw null;
	public void OnSelect() => throw null;
}
