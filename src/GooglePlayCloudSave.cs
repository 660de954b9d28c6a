public class GooglePlayCloudSave
{
	public static GooglePlayCloudSave Instance => throw null;
	public void SaveToCloud(string saveName, bool b = false) => throw null;
}
