// Stand-in for Audio Toolkit (ClockStone AudioController): keeps category volumes, the music and the sounds playing per category; no device, nothing is heard.
using System.Collections.Generic;
using UnityEngine;

public class AudioController : MonoBehaviour
{
    static readonly Dictionary<string, float> volumes = new Dictionary<string, float>();
    static readonly List<AudioObject> playing = new List<AudioObject>();
    static AudioObject music;

    public static AudioObject Play(string audioID) => Start(audioID, "SFX");

    public static AudioObject PlayMusic(string audioID, float volume = 1, float delay = 0, float startTime = 0)
    {
        StopMusic();
        return music = Start(audioID, "BGM");
    }

    public static bool StopMusic()
    {
        bool was = music;
        if (was) Destroy(music.gameObject);
        music = null;
        return was;
    }

    public static void SetCategoryVolume(string name, float volume) => volumes[name] = volume;

    public static float GetCategoryVolume(string name) => volumes.TryGetValue(name, out var v) ? v : 1;

    public static List<AudioObject> GetPlayingAudioObjectsInCategory(string categoryName)
    {
        playing.RemoveAll(a => !a);
        return playing.FindAll(a => a.category == categoryName && !a.paused);
    }

    static AudioObject Start(string audioID, string category)
    {
        var a = new GameObject(audioID).AddComponent<AudioObject>();
        a.category = category;
        playing.Add(a);
        return a;
    }
}
public class AudioObject : MonoBehaviour
{
    internal bool paused;
    internal string category;
    float timeLeft = 1;
    public void Pause() => paused = true;
    public void Unpause() => paused = false;

    // A sound effect is taken to last one second; the music plays until stopped.
    void Update()
    {
        if (category == "SFX" && !paused && (timeLeft -= Time.deltaTime) <= 0) Destroy(gameObject);
    }
}
