// Stand-in for the Kongregate SDK: the Kongregate window is not opened; what it would open is printed.

public class KongregateAPI
{
    static readonly KongregateAPI api = new KongregateAPI();
    public static KongregateAPI GetAPI() => api;
    public KongregateMobile Mobile { get; } = new KongregateMobile();
}
/// <summary>The SDK's mobile part (KongregateAPI.GetAPI().Mobile).</summary>
public class KongregateMobile
{
    public void OpenKongregateWindow() => UnityEngine.Debug.Log("Kongregate window: home");
    public void OpenKongregateWindow(string target) => UnityEngine.Debug.Log("Kongregate window: " + target);
}
