using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Example;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts each test on a fresh engine, the game's statics as at start, and an empty preferences
/// file of its own; then builds scenes and runs commands the way the example does.
/// </summary>
public static class TestKit
{
    static Dictionary<FieldInfo, object> initial;
    static readonly List<string> log = new List<string>();
    static StringWriter output = new StringWriter();

    static TestKit() => Debug.logged += line => log.Add(line);

    /// <summary>Lines logged (sounds, sign-in, ads, script logs) since the test began.</summary>
    public static List<string> Log => log;

    /// <summary>What the example printed since the last call.</summary>
    public static string Printed()
    {
        string text = output.ToString();
        output.GetStringBuilder().Clear();
        return text;
    }

    /// <summary>A fresh start: no objects, statics as at start, a new empty preferences file (or
    /// the given one).</summary>
    public static void Reset(string prefsFile = null)
    {
        Engine.Reset();
        var fields = typeof(inizio).Assembly.GetTypes().Where(t => !t.ContainsGenericParameters)
            .SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
            .Where(f => !f.IsLiteral && !f.IsInitOnly);
        if (initial == null)
            initial = fields.ToDictionary(f => f, f => Copy(f.GetValue(null)));
        else
            foreach (var pair in initial) pair.Key.SetValue(null, Copy(pair.Value));
        Advertisement.SetResultForTest(ShowResult.Failed);
        Environment.SetEnvironmentVariable("GIANT_PLAYERPREFS", prefsFile ?? Path.Combine(Path.GetTempPath(), "giant-test-" + Guid.NewGuid().ToString("N")));
        PlayerPrefs.Reload();
        log.Clear();
        output = new StringWriter();
    }

    static object Copy(object value) => value is Array a ? a.Clone() : value;

    /// <summary>Resets, then loads a scene through the example and runs its first frame.</summary>
    public static Host Start(string scene = "inizio", string prefsFile = null)
    {
        Reset(prefsFile);
        var host = new Host(output);
        host.Load(scene);
        return host;
    }

    /// <summary>The first live component of type T.</summary>
    public static T Get<T>() where T : UnityEngine.Object => UnityEngine.Object.FindObjectOfType<T>();

    /// <summary>The live object so named.</summary>
    public static GameObject Find(string name) => GameObject.Find(name);
}
