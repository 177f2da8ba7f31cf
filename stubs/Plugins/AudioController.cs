// Stand-in for the audio plugin: there is no sound device here, so Play and Stop log the sound they
// would play or stop, and the category volumes are kept (a change of volume is logged).
using System.Collections.Generic;
using UnityEngine;

public static class AudioController
{
    static readonly Dictionary<string, float> volumes = new Dictionary<string, float>();

    public static void Play(string audioID) => Debug.Log("Sound: play " + audioID);

    public static void Stop(string audioID) => Debug.Log("Sound: stop " + audioID);

    public static void SetCategoryVolume(string name, float volume)
    {
        if (volumes.TryGetValue(name, out var old) && old == volume) return;
        volumes[name] = volume;
        Debug.Log("Sound: " + name + " volume " + volume);
    }

    public static float GetCategoryVolume(string name) => volumes.TryGetValue(name, out var v) ? v : 1f;

    internal static void Reset() => volumes.Clear();
}
