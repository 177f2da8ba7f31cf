// Engine stand-in: the host loop that the game engine runs. It keeps every live object, calls
// Awake, Start and Update, resumes coroutines, carries out Destroy and scene loads, and clones
// objects for Instantiate. Step advances one frame; the example and the tests drive it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public sealed class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal object current;
        internal float resumeAt;
        internal bool done;
        internal int startedFrame;

    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public static class Engine
    {
        static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<(Object obj, float at)> pendingDestroy = new List<(Object, float)>();
        static readonly Dictionary<(Type, string), MethodInfo[]> methods = new Dictionary<(Type, string), MethodInfo[]>();
        static string pendingScene;

        /// <summary>Frames run since the start.</summary>
        public static int FrameCount { get; private set; }

        /// <summary>Raised at the start of every frame, before Start and Update (the networking
        /// replacement applies what has arrived here).</summary>
        public static event Action frameStarting;

        /// <summary>Set by Application.Quit: the host ends the program.</summary>
        public static bool QuitRequested { get; internal set; }

        /// <summary>Clears every object, coroutine and pending load: a fresh engine, for tests.</summary>
        public static void Reset()
        {
            foreach (var go in objects.ToArray()) MarkDestroyed(go);
            objects.Clear();
            coroutines.Clear();
            pendingDestroy.Clear();
            pendingScene = null;
            QuitRequested = false;
            Time.Reset();
            Input.Reset();
            Resources.Reset();
            AudioController.Reset();
        }

        internal static void Register(GameObject go) => objects.Add(go);

        /// <summary>Every live object of the scene, inactive ones too (for the host's display).</summary>
        public static GameObject[] SceneObjects() => LiveObjects().ToArray();

        internal static IEnumerable<GameObject> LiveObjects() => objects.Where(g => !g.destroyed && g.InScene);

        /// <summary>Every live scene object's components, active ones only.</summary>
        internal static IEnumerable<Component> LiveComponents() =>
            LiveObjects().Where(g => g.activeInHierarchy).SelectMany(g => g.components).Where(c => !c.destroyed);

        internal static IEnumerable<GameObject> Hierarchy(GameObject root)
        {
            yield return root;
            foreach (var child in root.transform.children.ToArray())
                foreach (var go in Hierarchy(child.gameObject))
                    yield return go;
        }

        // ---- life cycle ----

        internal static void ComponentAdded(Component c)
        {
            if (c is MonoBehaviour mb && c.gameObject.activeInHierarchy && c.gameObject.InScene) Awake(mb);
        }

        internal static void Activated(GameObject go)
        {
            if (!go.activeInHierarchy || !go.InScene) return;
            // Only Awake is sent here; Unity also sends OnEnable to each enabled behaviour after
            // its Awake.
            foreach (var g in Hierarchy(go).Where(g => g.activeInHierarchy).ToArray())
                foreach (var mb in g.components.OfType<MonoBehaviour>().ToArray())
                    if (!mb.awoken) Awake(mb);
        }

        static void Awake(MonoBehaviour mb)
        {
            mb.awoken = true;
            Call(mb, "Awake", null);
        }

        /// <summary>Advances one frame of the given length: Start, Update, coroutines, then due
        /// destroys and a requested scene load.</summary>
        public static void Step(float seconds)
        {
            FlushDestroy();
            Time.Advance(seconds);
            FrameCount++;
            frameStarting?.Invoke();
            foreach (var mb in Behaviours().Where(b => !b.started).ToArray())
                if (Runs(mb))
                {
                    mb.started = true;
                    Call(mb, "Start", null);
                }
            // A frame sends only Start and Update; unlike Unity, no FixedUpdate or LateUpdate is
            // called.
            foreach (var mb in Behaviours().Where(b => b.started).ToArray())
                if (Runs(mb)) Call(mb, "Update", null);
            ResumeCoroutines();
            FlushDestroy();
            Input.EndFrame();
            if (pendingScene != null)
            {
                string scene = pendingScene;
                pendingScene = null;
                LoadScene(scene);
            }
        }

        static IEnumerable<MonoBehaviour> Behaviours() =>
            LiveObjects().Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<MonoBehaviour>();

        static bool Runs(MonoBehaviour mb) => !mb.destroyed && mb.awoken && mb.enabled && mb.gameObject.activeInHierarchy;

        // ---- messages ----

        internal static MethodInfo FindMethod(Type type, string name, object value)
        {
            if (!methods.TryGetValue((type, name), out var found))
            {
                var list = new List<MethodInfo>();
                for (var t = type; t != null && t != typeof(object); t = t.BaseType)
                    list.AddRange(t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic |
                                               BindingFlags.DeclaredOnly).Where(m => m.Name == name));
                methods[(type, name)] = found = list.ToArray();
            }
            return found.FirstOrDefault(m => m.GetParameters().Length == 1 && value != null &&
                                             m.GetParameters()[0].ParameterType.IsInstanceOfType(value))
                   ?? found.FirstOrDefault(m => m.GetParameters().Length == 0)
                   ?? found.FirstOrDefault(m => m.GetParameters().Length == 1 && value == null);
        }

        /// <summary>Calls the named method (public or not) on a component, as the engine's messages
        /// do; an exception is logged and the frame goes on. False when there is no such method.</summary>
        public static bool Call(Component target, string name, object value)
        {
            var method = FindMethod(target.GetType(), name, value);
            if (method == null) return false;
            object result = null;
            try
            {
                result = method.Invoke(target, method.GetParameters().Length == 0 ? null : new[] { value });
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException ?? e);
            }
            if (result is IEnumerator routine && target is MonoBehaviour mb) StartCoroutine(mb, routine);
            return true;
        }

        // ---- coroutines ----

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            var co = new Coroutine { owner = owner, routine = routine, startedFrame = FrameCount };
            coroutines.Add(co);
            Advance(co);
            return co;
        }

        static void Advance(Coroutine co)
        {
            try
            {
                if (!co.routine.MoveNext())
                {
                    co.done = true;
                    return;
                }
            }
            catch (Exception e)
            {
                co.done = true;
                Debug.LogException(e);
                return;
            }
            co.current = co.routine.Current;
            // A WaitForSeconds resumes on the first frame whose Time.time reaches resumeAt. A
            // running Coroutine holds its caller until it is done. Any other yielded object
            // resumes on the next frame, so Unity's waiting instructions such as WaitUntil or a
            // CustomYieldInstruction do not wait here.
            if (co.current is WaitForSeconds wait) co.resumeAt = Time.time + wait.seconds;
        }

        static void ResumeCoroutines()
        {
            foreach (var co in coroutines.ToArray())
            {
                if (co.done || co.owner.destroyed || !co.owner.gameObject.activeInHierarchy)
                {
                    co.done = true;
                    continue;
                }
                if (co.startedFrame == FrameCount) continue;
                if (co.current is WaitForSeconds && Time.time < co.resumeAt) continue;
                if (co.current is Coroutine inner && !inner.done) continue;
                Advance(co);
            }
            coroutines.RemoveAll(c => c.done);
        }

        internal static void StopCoroutines(MonoBehaviour owner)
        {
            foreach (var co in coroutines)
                if (co.owner == owner)
                    co.done = true;
        }

        // ---- destroy ----

        internal static void Destroy(Object obj, float delay)
        {
            if (Object.IsNull(obj)) return;
            pendingDestroy.Add((obj, Time.time + delay));
        }

        static void FlushDestroy()
        {
            var due = pendingDestroy.Where(p => p.at <= Time.time).ToArray();
            pendingDestroy.RemoveAll(p => p.at <= Time.time);
            foreach (var (obj, _) in due) MarkDestroyed(obj);
            if (due.Length > 0) objects.RemoveAll(g => g.destroyed);
        }

        static void MarkDestroyed(Object obj)
        {
            if (obj.destroyed) return;
            // No OnDestroy is sent to the removed behaviours, unlike Unity. Destroying a Transform
            // is silently skipped, where Unity logs an error.
            if (obj is GameObject go)
            {
                foreach (var g in Hierarchy(go).ToArray())
                {
                    g.destroyed = true;
                    foreach (var c in g.components) c.destroyed = true;
                }
                go.transform.parent?.children.Remove(go.transform);
            }
            else if (obj is Component c && !(c is Transform))
            {
                c.destroyed = true;
                c.gameObject.components.Remove(c);
            }
        }

        // ---- scenes ----

        internal static void RequestLoad(string scene) => pendingScene = scene;

        /// <summary>Loads a scene now: every object not kept by DontDestroyOnLoad goes, the name is
        /// recorded and SceneManager.sceneLoaded is raised so the host can build the scene.</summary>
        public static void LoadScene(string scene)
        {
            foreach (var go in objects.Where(g => g.transform.parent == null && !g.keptOnLoad && g.InScene).ToArray())
                MarkDestroyed(go);
            objects.RemoveAll(g => g.destroyed);
            coroutines.RemoveAll(c => c.owner.destroyed);
            SceneManager.Loaded(scene);
        }

        // ---- instantiate ----

        internal static Object Clone(Object original, Vector3? position, Quaternion? rotation)
        {
            if (Object.IsNull(original)) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject source = original as GameObject ?? ((Component)original).gameObject;
            var map = new Dictionary<Object, Object>();
            GameObject copy = CopyHierarchy(source, null, map);
            copy.name = source.name + "(Clone)";
            copy.transform.localPosition = position ?? source.transform.position;
            copy.transform.localRotation = rotation ?? source.transform.rotation;
            foreach (var pair in map)
                if (pair.Key is Component from && !(from is Transform))
                    CopyFields(from, (Component)pair.Value, map);
            Activated(copy);
            return map[original];
        }

        static GameObject CopyHierarchy(GameObject source, Transform parent, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(source.name) { tag = source.tag, layer = source.layer, active = source.active };
            map[source] = copy;
            if (source.transform is RectTransform)
            {
                var rect = new RectTransform { gameObject = copy };
                copy.components[0] = rect;
                copy.transform = rect;
            }
            copy.transform.CopyFrom(source.transform);
            if (parent != null)
            {
                copy.transform.SetParent(parent);
                copy.transform.localPosition = source.transform.localPosition;
            }
            map[source.transform] = copy.transform;
            foreach (var c in source.components.Where(c => !(c is Transform) && !c.destroyed))
            {
                var cc = (Component)Activator.CreateInstance(c.GetType());
                cc.gameObject = copy;
                copy.components.Add(cc);
                map[c] = cc;
            }
            foreach (var child in source.transform.children.ToArray())
                CopyHierarchy(child.gameObject, copy.transform, map);
            return copy;
        }

        static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
        {
            for (var t = from.GetType(); t != typeof(Component); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic |
                                              BindingFlags.DeclaredOnly))
                {
                    // Every non-readonly instance field is copied, private and unserialized ones
                    // too; Unity copies only serialized fields. References to objects inside the
                    // cloned hierarchy are remapped to their copies. Readonly fields keep the new
                    // instance's own initial value, so a cloned Animator starts with empty
                    // parameter lists.
                    if (t == typeof(MonoBehaviour) || f.IsInitOnly) continue;
                    object value = f.GetValue(from);
                    if (value is Object o && map.TryGetValue(o, out var mapped)) value = mapped;
                    f.SetValue(to, value);
                }
        }
    }
}
