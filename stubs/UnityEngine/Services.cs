// Engine stand-in: time, input, logging, the application, saved preferences, resources and scenes.
// Input is fed by the host; PlayerPrefs live in a file named by the GIANT_PLAYERPREFS setting.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;

namespace UnityEngine
{
    public static class Time
    {
        public static float time { get; private set; }
        public static float deltaTime { get; private set; }
        public static float timeScale { get; set; } = 1f;

        internal static void Advance(float seconds)
        {
            deltaTime = seconds * timeScale;
            time += deltaTime;
        }

        internal static void Reset()
        {
            time = 0f;
            deltaTime = 0f;
            timeScale = 1f;
        }
    }

    public enum KeyCode { None, Escape, UpArrow, DownArrow, LeftArrow, RightArrow, M, F }

    public static class Input
    {
        static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
        static readonly HashSet<int> clicked = new HashSet<int>();

        public static Vector3 mousePosition { get; set; }

        public static bool GetKey(KeyCode key) => held.Contains(key);

        public static bool GetMouseButtonDown(int button) => clicked.Contains(button);

        /// <summary>Holds a key for the next frame (the host's keyboard).</summary>
        public static void Press(KeyCode key) => held.Add(key);

        /// <summary>Presses a mouse button for the next frame (the host's mouse).</summary>
        public static void Click(int button) => clicked.Add(button);

        internal static void EndFrame()
        {
            held.Clear();
            clicked.Clear();
        }

        internal static void Reset()
        {
            EndFrame();
            mousePosition = Vector3.zero;
        }
    }

    public static class Debug
    {
        /// <summary>Raised with every line logged; the host and the tests read it.</summary>
        public static event Action<string> logged;

        public static void Log(object message) => Write(message?.ToString() ?? "Null");

        public static void LogError(object message) => Write("Error: " + message);

        public static void LogException(Exception e) =>
            Write("Exception: " + e.GetType().Name + ": " + e.Message + " " + e.StackTrace?.Split('\n')[0].Trim());

        static void Write(string line)
        {
            Console.WriteLine(line);
            logged?.Invoke(line);
        }
    }

    public static class Application
    {
        public static void LoadLevel(string name) => Engine.RequestLoad(name);

        /// <summary>Saves the preferences, tells the behaviours and asks the host to end.</summary>
        public static void Quit()
        {
            foreach (var c in Engine.LiveComponents().OfType<MonoBehaviour>().ToArray())
                Engine.Call(c, "OnApplicationQuit", null);
            PlayerPrefs.Save();
            Engine.QuitRequested = true;
        }
    }

    public static class PlayerPrefs
    {
        static Dictionary<string, object> values;

        /// <summary>The file that holds the preferences: GIANT_PLAYERPREFS, or a default under
        /// the user's home.</summary>
        public static string FilePath =>
            Environment.GetEnvironmentVariable("GIANT_PLAYERPREFS") is string p && p.Length > 0
                ? p
                : Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".giant", "playerprefs");

        static Dictionary<string, object> Values
        {
            get
            {
                if (values != null) return values;
                values = new Dictionary<string, object>();
                if (File.Exists(FilePath))
                    foreach (var line in File.ReadAllLines(FilePath))
                    {
                        var parts = line.Split('\t');
                        if (parts.Length != 3) continue;
                        string key = Uri.UnescapeDataString(parts[0]);
                        values[key] = parts[1] == "i" ? int.Parse(parts[2]) : Uri.UnescapeDataString(parts[2]);
                    }
                return values;
            }
        }

        /// <summary>Drops what is held in memory, so the next read comes from the file again.</summary>
        public static void Reload() => values = null;

        public static bool HasKey(string key) => Values.ContainsKey(key);
        public static int GetInt(string key) => GetInt(key, 0);
        public static int GetInt(string key, int defaultValue) => Values.TryGetValue(key, out var v) && v is int i ? i : defaultValue;
        public static void SetInt(string key, int value) => Values[key] = value;
        public static string GetString(string key) => GetString(key, "");
        public static string GetString(string key, string defaultValue) => Values.TryGetValue(key, out var v) && v is string s ? s : defaultValue;
        public static void SetString(string key, string value) => Values[key] = value;
        public static void DeleteAll() => Values.Clear();

        public static void Save()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(FilePath)));
            File.WriteAllLines(FilePath, Values.Select(kv => Uri.EscapeDataString(kv.Key) + "\t" +
                (kv.Value is int i ? "i\t" + i : "s\t" + Uri.EscapeDataString((string)kv.Value))));
        }
    }

    public static class Resources
    {
        static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();

        /// <summary>Raised when a placeholder object is first made for a path, so the host can give
        /// it what the asset would hold.</summary>
        public static event Action<string, GameObject> placeholderMade;

        public static Object Load(string path) => Load(path, typeof(GameObject));

        /// <summary>The project's assets are not here: one blank placeholder per path, a
        /// GameObject named after the path (kept out of the scene, as an asset) or a blank Sprite.</summary>
        public static Object Load(string path, Type type)
        {
            if (loaded.TryGetValue(path, out var found)) return found;
            if (type == typeof(Sprite)) return loaded[path] = new Sprite { name = path };
            var go = new GameObject(path) { isAsset = true };
            loaded[path] = go;
            placeholderMade?.Invoke(path, go);
            return go;
        }

        /// <summary>Drops the placeholders, so the next Load makes new ones.</summary>
        public static void UnloadUnusedAssets() => Reset();

        internal static void Reset()
        {
            foreach (var o in loaded.Values) o.destroyed = true;
            loaded.Clear();
        }
    }

    public struct NetworkPlayer
    {
        /// <summary>This machine's own address, asked of the system.</summary>
        public string ipAddress =>
            NetworkInterface.GetAllNetworkInterfaces().Where(n => n.OperationalStatus == OperationalStatus.Up)
                .SelectMany(n => n.GetIPProperties().UnicastAddresses).Select(u => u.Address)
                .FirstOrDefault(a => a.AddressFamily == AddressFamily.InterNetwork && !IPAddress.IsLoopback(a))
                ?.ToString() ?? IPAddress.Loopback.ToString();
    }

    public static class Network
    {
        public static NetworkPlayer player => new NetworkPlayer();
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
        public int handle { get; internal set; }
    }

    public enum LoadSceneMode { Single, Additive }

    public static class SceneManager
    {
        static Scene active;
        static int loads;

        /// <summary>Raised once a scene is loaded; the host builds what the scene holds here.</summary>
        public static event Action<Scene, LoadSceneMode> sceneLoaded;

        public static Scene GetActiveScene() => active;

        public static void LoadScene(string sceneName) => Engine.RequestLoad(sceneName);

        internal static void Loaded(string sceneName)
        {
            active = new Scene { name = sceneName, handle = ++loads };
            sceneLoaded?.Invoke(active, LoadSceneMode.Single);
        }
    }
}
