using System;
using System.Collections;
using System.Collections.Generic;

public class KongregateAPI
{
    public static KongregateAPI GetAPI() => throw null;
    public KongregateMobile Mobile => throw null;
}
/// <summary>Type name not visible in the code (only `KongregateAPI.GetAPI().Mobile`): invented.</summary>
public class KongregateMobile
{
    public void OpenKongregateWindow() => throw null;
    public void OpenKongregateWindow(string target) => throw null;
}
