// Stand-in for the Google Play cloud save: the player is signed out, so nothing is kept in the cloud.
public class GooglePlayCloudSave
{
	public static GooglePlayCloudSave Instance { get; } = new GooglePlayCloudSave();
	public void SaveToCloud(string saveName, bool b = false) { }
}
