using System;
using System.Collections;
using System.Collections.Generic;

public class AudioController : UnityEngine.MonoBehaviour
{
    public static AudioObject Play(string audioID) => throw null;
    public static AudioObject PlayMusic(string audioID, float volume = 1, float delay = 0, float startTime = 0) => throw null;
    public static bool StopMusic() => throw null;
    public static void SetCategoryVolume(string name, float volume) => throw null;
    public static List<AudioObject> GetPlayingAudioObjectsInCategory(string categoryName) => throw null;
}
public class AudioObject : UnityEngine.MonoBehaviour
{
    public void Pause() => throw null;
    public void Unpause() => throw null;
}
