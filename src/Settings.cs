/// <summary>
/// Settings section of the save: volumes start at 1 and language at -1.
/// </summary>
public class Settings
{
	public float SFXVol = 1, BGMVol = 1;
	public int language = -1, quality;
	public bool pushNotifications, notRegistered;
}
