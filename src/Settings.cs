public class Settings
{
	public float SFXVol, BGMVol;
	public int language, quality;
	public bool pushNotifications, notRegistered;
}
