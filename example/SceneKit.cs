using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

namespace Example
{
    /// <summary>
    /// Builds what a scene (or a prefab placeholder) holds, the way the editor's scene file would:
    /// objects with their scripts, and every public or serialized field left empty filled - a field
    /// of a script type with the scene's object of that type, others with a new child object named
    /// after the field. Objects stay inactive until Finish, which wakes them all.
    /// </summary>
    public class SceneKit
    {
        /// <summary>The engine parts of a sprite in a level: animation, sprite, body and collider.</summary>
        public static readonly Type[] Body = { typeof(Animator), typeof(SpriteRenderer), typeof(Rigidbody2D), typeof(BoxCollider2D) };

        /// <summary>What a child made for a GameObject field holds: it may be drawn as a sprite or as
        /// a UI image or button, and animated.</summary>
        public static readonly Type[] Filler = { typeof(SpriteRenderer), typeof(Image), typeof(Button), typeof(Animator) };

        readonly List<GameObject> roots = new List<GameObject>();
        readonly List<GameObject> made = new List<GameObject>();
        readonly bool asset;

        /// <summary>A kit for a scene; with asset set, for the placeholder of a prefab, whose objects
        /// stay out of the scene.</summary>
        public SceneKit(bool asset = false) { this.asset = asset; }

        /// <summary>A root object holding the given components (in an asset kit, the placeholder of
        /// that name).</summary>
        public GameObject Add(string name, params Type[] components)
        {
            if (asset) return With((GameObject)Resources.Load(name), components);
            var go = new GameObject(name);
            go.SetActive(false);
            roots.Add(go);
            return With(go, components);
        }

        /// <summary>A child object of parent holding the given components.</summary>
        public GameObject Child(GameObject parent, string name, params Type[] components)
        {
            var go = new GameObject(name);
            go.transform.SetParent(parent.transform);
            go.transform.localPosition = Vector3.zero;
            return With(go, components);
        }

        /// <summary>Adds the components the object lacks.</summary>
        public GameObject With(GameObject go, params Type[] components)
        {
            made.Add(go);
            foreach (var t in components)
                if (go.GetComponent(t) == null) go.AddComponent(t);
            return go;
        }

        /// <summary>The first component of type T among the objects made here.</summary>
        public T Get<T>() where T : Component =>
            made.Select(g => g.GetComponent<T>()).FirstOrDefault(c => c != null);

        /// <summary>Fills the empty fields of every script made here, then wakes the roots (an asset
        /// placeholder stays as it is).</summary>
        public void Finish()
        {
            for (int i = 0; i < made.Count; i++)
                foreach (var script in made[i].GetComponents<MonoBehaviour>())
                    Fill(script);
            if (!asset)
                foreach (var root in roots) root.SetActive(true);
        }

        /// <summary>Fills one script's empty fields.</summary>
        public void Fill(MonoBehaviour script)
        {
            foreach (var field in Fields(script.GetType()))
            {
                if (field.GetValue(script) is Object o && o) continue;
                var type = field.FieldType;
                object value = null;
                if (type == typeof(Sprite))
                    value = new Sprite { name = field.Name };
                else if (type == typeof(GameObject))
                    value = Child(script.gameObject, field.Name, Filler);
                else if (type == typeof(Transform))
                    value = Child(script.gameObject, field.Name).transform;
                else if (typeof(MonoBehaviour).IsAssignableFrom(type) && type.Assembly != typeof(MonoBehaviour).Assembly)
                    value = Get(type) ?? (object)Child(script.gameObject, field.Name, type).GetComponent(type);
                else if (typeof(Component).IsAssignableFrom(type))
                    value = Child(script.gameObject, field.Name, Extra(type)).GetComponent(type);
                if (value != null) field.SetValue(script, value);
            }
        }

        Component Get(Type type) =>
            made.Select(g => g.GetComponent(type)).FirstOrDefault(c => c != null)
            ?? (asset ? null : Object.FindObjectsOfType(type).Cast<Component>().FirstOrDefault());

        static Type[] Extra(Type type) =>
            type == typeof(Button) ? new[] { typeof(Image), type, typeof(Animator) } : new[] { type, typeof(Animator) };

        static IEnumerable<FieldInfo> Fields(Type type)
        {
            for (var t = type; t != null && t.Assembly != typeof(MonoBehaviour).Assembly; t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if ((f.IsPublic || f.IsDefined(typeof(SerializeField))) && typeof(Object).IsAssignableFrom(f.FieldType))
                        yield return f;
        }
    }

    /// <summary>Marks a static method (taking the scene's name) that builds the named scenes.</summary>
    [AttributeUsage(AttributeTargets.Method)]
    public sealed class BuildsAttribute : Attribute
    {
        public BuildsAttribute(params string[] scenes) { Scenes = scenes; }
        public string[] Scenes { get; }
    }

    /// <summary>Builds each scene when the engine loads it.</summary>
    public static class Scenes
    {
        static Dictionary<string, MethodInfo> builders;

        /// <summary>Hooks the scene builders to the engine's scene loading (once).</summary>
        public static void Install()
        {
            if (builders != null) return;
            builders = new Dictionary<string, MethodInfo>();
            foreach (var m in typeof(Scenes).Assembly.GetTypes().SelectMany(t => t.GetMethods(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)))
                foreach (var scene in m.GetCustomAttribute<BuildsAttribute>()?.Scenes ?? new string[0])
                    builders[scene] = m;
            Resources.placeholderMade += Prefabs.Make;
            UnityEngine.SceneManagement.SceneManager.sceneLoaded += (scene, mode) =>
            {
                Resources.UnloadUnusedAssets();
                if (builders.TryGetValue(scene.name, out var build)) build.Invoke(null, new object[] { scene.name });
                else Debug.Log("Scene " + scene.name + " is not part of this example");
            };
        }
    }
}
