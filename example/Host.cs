/*
 * Runs the game without a screen, driven by text commands. Execute maps each line to a key press,
 * a simulated trigger contact, a text entry, a field dump or a reflective method call, then
 * advances frames through Run and prints differences through Report. Report compares a fresh
 * Snapshot of the scene objects and their visible components with the previous one kept in shown.
 * Across a reload of the same scene it compares by hierarchy label instead. Colliders made by hit
 * are tracked in hostObjects, kept out of snapshots and destroyed as frames run. Load should come
 * first so that a baseline snapshot exists.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

namespace Example
{
    /// <summary>
    /// The engine's part at run time: turns each typed command into what a click, a contact, a key
    /// or the passing of time would do, runs the frames, and prints what changed on screen.
    /// </summary>
    public class Host
    {
        /// <summary>
        /// Fixed step; Run rounds any duration to a count of these, e.g. wait 0.5 gives round(0.5 /
        /// 0.01667) = 30 frames.
        /// </summary>
        public const float Frame = 1f / 60f;

        readonly TextWriter output;
        /// <summary>
        /// Objects made by hit: left out of every Snapshot, so they never show in a report.
        /// </summary>
        readonly HashSet<GameObject> hostObjects = new HashSet<GameObject>();
        /// <summary>
        /// Last snapshot keyed by object instance; Report diffs against it while the scene handle
        /// stays the same.
        /// </summary>
        Dictionary<Object, string> shown = new Dictionary<Object, string>();
        /// <summary>
        /// Last snapshot keyed by hierarchy label, so values can be matched after a reload in which
        /// every object is a new instance.
        /// </summary>
        Dictionary<string, string> labels = new Dictionary<string, string>();
        string scene;
        /// <summary>
        /// A changed handle means a scene load happened, even one that loads the same scene name
        /// again.
        /// </summary>
        int sceneHandle;

        public Host(TextWriter output)
        {
            this.output = output;
            // Hooks the scene builders before any load, so the scene Load asks for is built when
            // the engine loads it.
            Scenes.Install();
        }

        /// <summary>Loads a scene and runs its first frame.</summary>
        public void Load(string sceneName)
        {
            Engine.LoadScene(sceneName);
            Run(Frame);
            // The first report records the baseline that later commands are compared with.
            Report();
        }

        /// <summary>Carries out one command line, then prints what changed.</summary>
        public void Execute(string line)
        {
            // At most two parts, so in "type FIELD some words" the text keeps its spaces.
            var words = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0) return;
            // Null when there is no argument; Invoke then looks for a method with no parameters.
            string rest = words.Length > 1 ? words[1].Trim() : null;
            try
            {
                switch (words[0])
                {
                    // Invariant culture, so "0.5" parses the same on every locale.
                    case "wait": Run(float.Parse(rest, CultureInfo.InvariantCulture)); break;
                    // Key names are matched ignoring case.
                    case "key": Input.Press((KeyCode)Enum.Parse(typeof(KeyCode), rest, true)); Run(Frame); break;
                    case "type": Type(rest); Run(Frame); break;
                    case "hit": Hit(rest); Run(Frame); break;
                    // Only reads fields, so no frame runs.
                    case "show": Show(rest); break;
                    // Any other word is taken as Type.Method.
                    default: Invoke(words[0], rest); Run(Frame); break;
                }
            }
            catch (Exception e) when (e is ArgumentException || e is FormatException || e is InvalidOperationException || e is NullReferenceException)
            {
                output.WriteLine("? " + e.Message);
            }
            Report();
        }

        /// <summary>Runs frames for the given game time (at least one frame); a scene loaded on the
        /// way gets its first frame too.</summary>
        public void Run(float seconds)
        {
            // Never fewer than one frame, so wait 0 still steps once.
            int frames = Math.Max(1, (int)Math.Round(seconds / Frame));
            for (int i = 0; i < frames && !Engine.QuitRequested; i++)
            {
                int before = UnityEngine.SceneManagement.SceneManager.GetActiveScene().handle;
                Engine.Step(Frame);
                // When the active scene changed during the step, or on the engine's first frame, a
                // second step runs so the new scene gets its first frame.
                if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().handle != before || Engine.FrameCount == 1)
                    Engine.Step(Frame);
                // Drops entries already destroyed (they test false) before destroying the rest, so
                // a contact collider does not outlast the frame steps that follow it.
                hostObjects.RemoveWhere(g => !g);
                foreach (var go in hostObjects) Object.Destroy(go);
            }
        }

        void Invoke(string target, string arg)
        {
            // Splits at the last dot: "A.b" gives type A and method b.
            int dot = target.LastIndexOf('.');
            if (dot < 0) throw new ArgumentException("unknown command " + target);
            var type = FindType(target.Substring(0, dot));
            string methodName = target.Substring(dot + 1);
            // May be null; that is accepted only when the chosen method is static.
            var component = Object.FindObjectsOfType(type).FirstOrDefault() as Component;
            var methods = type.GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static)
                .Where(m => m.Name == methodName && m.GetParameters().Length == (arg == null ? 0 : 1)).ToArray();
            if (methods.Length == 0) throw new ArgumentException(type.Name + " has no method " + methodName);
            var method = methods[0];
            if (!method.IsStatic && component == null) throw new ArgumentException("no live " + type.Name + " in this scene");
            // The text argument is converted to the parameter's type with the invariant culture.
            object[] args = arg == null ? null : new[] { Convert.ChangeType(arg, method.GetParameters()[0].ParameterType, CultureInfo.InvariantCulture) };
            try
            {
                var result = method.Invoke(method.IsStatic ? null : component, args);
                // A returned enumerator is run as a coroutine on the component, as long as the
                // component is a MonoBehaviour.
                if (result is System.Collections.IEnumerator routine && component is MonoBehaviour mb) mb.StartCoroutine(routine);
            }
            catch (TargetInvocationException e)
            {
                // Errors thrown inside the called method are logged rather than printed as "?",
                // and the frame and report still follow.
                Debug.LogException(e.InnerException ?? e);
            }
        }

        void Hit(string rest)
        {
            var words = rest?.Split(' ', StringSplitOptions.RemoveEmptyEntries) ?? new string[0];
            // The tag is optional and defaults to "Untagged".
            if (words.Length < 2) throw new ArgumentException("hit OBJECT NAME [TAG]");
            var target = Find(words[0]) ?? throw new ArgumentException("no object " + words[0]);
            var collider = new GameObject(words[1]) { tag = words.Length > 2 ? words[2] : "Untagged" };
            hostObjects.Add(collider);
            var box = collider.AddComponent<BoxCollider2D>();
            box.isTrigger = true;
            // The contact is sent as a message rather than through physics; a target without
            // OnTriggerEnter2D is not an error.
            target.SendMessage("OnTriggerEnter2D", box, SendMessageOptions.DontRequireReceiver);
        }

        void Type(string rest)
        {
            // Splits into two parts only, so the text may hold spaces. A missing text empties the
            // field.
            var words = rest?.Split(' ', 2) ?? new string[0];
            var target = Find(words[0]) ?? throw new ArgumentException("no object " + words[0]);
            var field = target.GetComponent<InputField>() ?? throw new ArgumentException(words[0] + " has no input field");
            field.text = words.Length > 1 ? words[1] : "";
        }

        void Show(string typeName)
        {
            var type = FindType(typeName);
            var component = Object.FindObjectsOfType(type).FirstOrDefault();
            // Walks base classes only while they stay in the same assembly as the type, so engine
            // base-class fields are left out.
            for (var t = type; t != null && t.Assembly == type.Assembly; t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static | BindingFlags.Instance | BindingFlags.DeclaredOnly))
                {
                    // Instance fields are skipped when there is no live instance. Names holding
                    // '<' are also skipped, since C# gives such names to auto-property storage.
                    if (!f.IsStatic && component == null || f.Name.Contains('<')) continue;
                    output.WriteLine("  " + (f.IsStatic ? "static " : "") + f.Name + " = " + Describe(f.GetValue(f.IsStatic ? null : component)));
                }
            if (component is Component c) output.WriteLine("  position = " + c.transform.position);
        }

        /// <summary>A live object by name, or the first with a component of the type so named.</summary>
        public static GameObject Find(string name)
        {
            // An exact object name wins; otherwise the name is tried as a component type.
            var go = GameObject.Find(name);
            if (go != null) return go;
            var type = FindType(name, false);
            return type == null ? null : (Object.FindObjectsOfType(type).FirstOrDefault() as Component)?.gameObject;
        }

        static System.Type FindType(string name, bool required = true)
        {
            // Searches the game scripts' assembly first, then the engine's, matching only
            // Component types by simple name.
            var type = new[] { typeof(inizio).Assembly, typeof(GameObject).Assembly }
                .Select(a => a.GetTypes().FirstOrDefault(t => t.Name == name && typeof(Component).IsAssignableFrom(t)))
                .FirstOrDefault(t => t != null);
            if (type == null && required) throw new ArgumentException("no script " + name);
            return type;
        }

        static string Describe(object value)
        {
            switch (value)
            {
                case null: return "null";
                // Destroyed engine objects test false and print as null.
                case Object o: return o ? o.name : "null";
                case string s: return "\"" + s + "\"";
                // Collections are described element by element, recursively.
                case System.Collections.ICollection a: return "[" + string.Join(", ", a.Cast<object>().Select(Describe)) + "]";
                case IFormattable f: return f.ToString(null, CultureInfo.InvariantCulture);
                default: return value.ToString();
            }
        }

        // ---- what is on screen ----

        /// <summary>Prints what changed since the last report: the scene, objects made, gone,
        /// shown or hidden, texts, images, buttons, bars, animation triggers. A new scene is named,
        /// not listed; the same scene loaded again is named, with what differs from before in sight,
        /// object by object.</summary>
        public void Report()
        {
            var now = UnityEngine.SceneManagement.SceneManager.GetActiveScene();
            var next = Snapshot();
            // A new handle means a load: the scene is named instead of listing every object as
            // new.
            if (now.handle != sceneHandle)
            {
                output.WriteLine("scene: " + now.name);
                // On a reload of the same scene, values are matched by label. Components are
                // listed only if their object is active in the hierarchy.
                if (now.name == scene)
                    foreach (var pair in next)
                        if (labels.TryGetValue(Label(pair.Key), out var old) && old != pair.Value &&
                            (pair.Key is GameObject || ((Component)pair.Key).gameObject.activeInHierarchy))
                            output.WriteLine(Label(pair.Key) + ": " + (pair.Key is GameObject ? "" : old + " -> ") + pair.Value);
            }
            else
            {
                foreach (var pair in next)
                {
                    bool known = shown.TryGetValue(pair.Key, out var old);
                    if (pair.Key is GameObject go)
                    {
                        var parent = go.transform.parent;
                        // A new object is printed only if it is a root or its parent was already
                        // known, so a new subtree prints once, at its root.
                        if (!known && (parent == null || shown.ContainsKey(parent.gameObject)))
                            output.WriteLine("new: " + Path(go) + " at " + go.transform.position);
                        else if (known && old != pair.Value)
                            output.WriteLine(Path(go) + ": " + pair.Value);
                    }
                    else if (known ? old != pair.Value : shown.ContainsKey(((Component)pair.Key).gameObject))
                        output.WriteLine(Label(pair.Key) + ": " + (known ? old + " -> " : "") + pair.Value);
                }
                // Only objects without a parent are reported gone, matching how new ones are
                // listed.
                foreach (var gone in shown.Keys.OfType<GameObject>().Where(g => !next.ContainsKey(g) && g.transform.parent is null))
                    output.WriteLine("gone: " + gone.name);
            }
            scene = now.name;
            sceneHandle = now.handle;
            shown = next;
            labels = new Dictionary<string, string>();
            // When several objects share a label, TryAdd keeps the first.
            foreach (var pair in next) labels.TryAdd(Label(pair.Key), pair.Value);
        }

        Dictionary<Object, string> Snapshot()
        {
            var state = new Dictionary<Object, string>();
            foreach (var go in Engine.SceneObjects().Where(g => !hostObjects.Contains(g)))
            {
                // Uses activeSelf, so hiding a parent reports the parent alone, not each child.
                state[go] = go.activeSelf ? "shown" : "hidden";
                foreach (var c in go.GetComponents<Component>())
                {
                    // Only these component kinds give a value; all others are left out and never
                    // cause a diff.
                    string value = c switch
                    {
                        Text t => "\"" + t.text + "\"",
                        TextMesh t => "\"" + t.text + "\"",
                        InputField f => "\"" + f.text + "\"" + (f.enabled ? "" : " (locked)"),
                        Slider s => s.value.ToString(CultureInfo.InvariantCulture) + " of " + s.maxValue.ToString(CultureInfo.InvariantCulture),
                        Button b => b.interactable ? "enabled" : "disabled",
                        Image i => (i.enabled ? "" : "off ") + (i.sprite ? i.sprite.name : "none") + (i.fillAmount < 1f ? " " + i.fillAmount.ToString("0.00", CultureInfo.InvariantCulture) : ""),
                        SpriteRenderer r => r.enabled ? "visible" : "invisible",
                        Camera cam => "size " + cam.orthographicSize.ToString("0.##", CultureInfo.InvariantCulture) + " at " + cam.transform.position,
                        Animator a when a.triggers.Count > 0 => "trigger " + a.triggers[a.triggers.Count - 1] + " (#" + a.triggers.Count + ")",
                        _ => null
                    };
                    if (value != null) state[c] = value;
                }
            }
            return state;
        }

        /// <summary>
        /// The hierarchy path plus the component's type name, e.g. "A/B (Text)".
        /// </summary>
        static string Label(Object o) => o is Component c ? Path(c.gameObject) + " (" + c.GetType().Name + ")" : Path((GameObject)o);

        /// <summary>
        /// Recurses up to the root, joining the names with "/".
        /// </summary>
        static string Path(GameObject go) => go.transform.parent == null ? go.name : Path(go.transform.parent.gameObject) + "/" + go.name;
    }
}
