using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Example
{
    /// <summary>
    /// The foe prefabs that the levels load by name (EnemyManager): each placeholder gets
    /// the foe script its name stands for, its fields filled as children, its trigger helpers on the
    /// colliderdrago children, the "nemici" tag and the side it comes from - a name ending in "sx"
    /// comes from the left (destra false), the others from the right (destra true). In the
    /// two-player match the squad's units get the networked foe scripts instead.
    /// </summary>
    public static class Prefabs
    {
        /// <summary>Single-player foes by prefab name (without "sx"): the foe script, then its trigger
        /// helpers for the children colliderdrago, colliderdrago2, ... in that order.</summary>
        public static readonly Dictionary<string, Type[]> Foes = new Dictionary<string, Type[]>
        {
            ["contadino"] = new[] { typeof(contadino), typeof(collidercontadino) },
            ["contadino2"] = new[] { typeof(contadino), typeof(collidercontadino) },
            ["cavalieremagro"] = new[] { typeof(cavmagro), typeof(collidercavmagro) },
            // Knights with a lance to throw and a sword: a long-range and a close-range trigger.
            ["cavlancia"] = new[] { typeof(enemy), typeof(colliderdrago), typeof(colliderdavicino) },
            ["cavlanciaspada"] = new[] { typeof(enemy), typeof(colliderdrago), typeof(colliderdavicino) },
            ["cavrosso"] = new[] { typeof(enemy2), typeof(colliderdrago2) },
            ["soldatoinverno"] = new[] { typeof(enemy2), typeof(colliderdrago2) },
            ["arabo"] = new[] { typeof(enemy3), typeof(colliderdrago3) },
            ["trampoliere"] = new[] { typeof(trampoliere), typeof(collidertrampoliere) },
            ["trampolierearabo"] = new[] { typeof(trampoliere), typeof(collidertrampoliere) },
            ["trampoliereinverno"] = new[] { typeof(trampoliere), typeof(collidertrampoliere) },
            ["trampolieresparta"] = new[] { typeof(trampoliere), typeof(collidertrampoliere) },
            ["cammello"] = new[] { typeof(cammello1), typeof(collidercammello) },
            // The ram also carries colltronco, the trigger that sets off the small blast.
            ["tronco"] = new[] { typeof(tronco), typeof(collidertronco), typeof(colltronco) },
            ["catapulta"] = new[] { typeof(catapulta), typeof(collidercatapulta) },
            ["spartano"] = new[] { typeof(spartano), typeof(collidersparta), typeof(colliderspartavicino) },
            ["corvo"] = new[] { typeof(corvo) },
            ["principessa"] = new[] { typeof(principessa) },
            ["iceberg"] = new[] { typeof(iceberg) },
        };

        /// <summary>The same units in the two-player match (netgioco), where the squad deploys them:
        /// the networked foe scripts, which play with their fixed values (net set).</summary>
        public static readonly Dictionary<string, Type[]> NetFoes = new Dictionary<string, Type[]>
        {
            ["contadino"] = new[] { typeof(contadinonet), typeof(collidercontadinonet) },
            ["contadino2"] = new[] { typeof(contadinonet), typeof(collidercontadinonet) },
            ["cavalieremagro"] = new[] { typeof(cavmagronet), typeof(collidercavmagronet) },
            ["cavlancia"] = new[] { typeof(enemynet), typeof(colliderdragonet), typeof(colliderdavicinonet) },
            ["cavlanciaspada"] = new[] { typeof(enemynet), typeof(colliderdragonet), typeof(colliderdavicinonet) },
            ["cavrosso"] = new[] { typeof(enemy2net), typeof(colliderdrago2net) },
            ["soldatoinverno"] = new[] { typeof(enemy2net), typeof(colliderdrago2net) },
            ["arabo"] = new[] { typeof(enemy3net), typeof(colliderdrago3net) },
            ["trampoliere"] = new[] { typeof(trampolierenet), typeof(collidertrampolierenet) },
            ["trampolierearabo"] = new[] { typeof(trampolierenet), typeof(collidertrampolierenet) },
            ["trampoliereinverno"] = new[] { typeof(trampolierenet), typeof(collidertrampolierenet) },
            ["trampolieresparta"] = new[] { typeof(trampolierenet), typeof(collidertrampolierenet) },
            ["cammello"] = new[] { typeof(cammellonet), typeof(collidercammellonet) },
            // The ram also carries colltronconet, the trigger that sets off the small blast.
            ["tronco"] = new[] { typeof(tronconet), typeof(collidertronconet), typeof(colltronconet) },
            ["catapulta"] = new[] { typeof(catapultanet), typeof(collidercatapultanet) },
            ["spartano"] = new[] { typeof(spartanonet), typeof(colliderspartanet), typeof(colliderspartavicinonet) },
            ["corvo"] = new[] { typeof(corvonet) },
        };

        /// <summary>Foes that ride a prefab's root as a child of that name, e.g. the soldier on the
        /// iceberg, whose death destroys the iceberg and so himself.</summary>
        public static readonly Dictionary<string, Type> Riders = new Dictionary<string, Type>
        {
            ["iceberg"] = typeof(soldatoiceberg),
        };

        /// <summary>Prefabs that a foe's fields point to and that run a script of their own, by field
        /// name (or prefab.field): the shot a foe throws and the catapult's wreck. Each is a
        /// placeholder of its own, out of the scene, so that a foe's clone does not carry it.</summary>
        public static readonly Dictionary<string, Type> Parts = new Dictionary<string, Type>
        {
            ["rocket"] = typeof(Rocket),
            ["catapulta.cavalieremorto"] = typeof(catapultarotta),
        };

        /// <summary>Gives a new placeholder what its prefab holds (Resources.placeholderMade).</summary>
        public static void Make(string path, GameObject go)
        {
            bool sx = path.EndsWith("sx");
            string name = sx ? path.Substring(0, path.Length - 2) : path;
            bool net = UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == "netgioco";
            if (!(net ? NetFoes : Foes).TryGetValue(name, out var types)) return;
            var kit = new SceneKit(asset: true);
            kit.Add(path, SceneKit.Body).tag = "nemici";
            var foe = (MonoBehaviour)kit.With(go, types[0]).GetComponent(types[0]);
            MonoBehaviour rider = null;
            if (Riders.TryGetValue(name, out var riderType))
            {
                rider = (MonoBehaviour)kit.Child(go, riderType.Name, SceneKit.Body).AddComponent(riderType);
                rider.GetType().GetField("iceberg")?.SetValue(rider, go);
            }
            var scripts = new List<MonoBehaviour> { foe, rider };
            foreach (var script in scripts.Where(s => s != null))
                foreach (var field in script.GetType().GetFields())
                    if (Parts.TryGetValue(field.Name, out var part) || Parts.TryGetValue(name + "." + field.Name, out part))
                    {
                        var asset = kit.With((GameObject)Resources.Load(path + "." + field.Name), SceneKit.Body.Append(part).ToArray());
                        asset.name = field.Name;
                        field.SetValue(script, field.FieldType == typeof(GameObject) ? asset : (object)asset.GetComponent(field.FieldType));
                    }
            kit.Finish();
            for (int i = 1; i < types.Length; i++)
            {
                string slot = i == 1 ? "colliderdrago" : "colliderdrago" + i;
                var child = go.transform.Find(slot)?.gameObject ?? kit.Child(go, slot);
                var helper = (MonoBehaviour)kit.With(child, types[i], typeof(BoxCollider2D)).GetComponent(types[i]);
                kit.Fill(helper);
                scripts.Add(helper);
                child.GetComponent<BoxCollider2D>().isTrigger = true;
            }
            foreach (var script in scripts)
                script?.GetType().GetField("destra")?.SetValue(script, !sx);
            if (net) foe.GetType().GetField("net")?.SetValue(foe, true);
        }
    }
}
