using UnityEngine;
using UnityEngine.UI;

namespace Example
{
    /// <summary>The level scenes: the giant (body, feet, hands, look-out sensors), the sky and
    /// backdrop, the ground, tower and glacier, the camera, the controls and panels, and the foe
    /// spawner; the boss levels add the boss with its arms.</summary>
    static class Levels
    {
        [Builds("gioco", "liv1", "deserto", "ghiaccio", "sparta", "liv5", "liv10", "liv15", "liv20")]
        static void Build(string scene)
        {
            var kit = new SceneKit();
            var ad = kit.Add("reclame");
            var camera = kit.Add("Main Camera", typeof(Camera), typeof(zoomcamera));
            camera.transform.position = new Vector3(0, 0, -10);
            camera.GetComponent<Camera>().orthographicSize = 14;

            // The controls and bars (shown by the camera once its opening zoom is over) and the
            // panels, made before the giant, which hides the panels as it wakes.
            var gui = Controls(kit, "cameragui");
            var win = kit.Add("pannellovittoria", typeof(Image));
            kit.Child(win, "tsoldilivello", typeof(Text));
            kit.Child(win, "tsoldifinelivello", typeof(Text));
            var death = kit.Add("pannellomorte", typeof(Image));
            kit.Child(death, "tornamenu", typeof(Image), typeof(Button), typeof(tornamenu));
            var panels = new[] { gui, win, kit.Add("sfondovittoria", typeof(Image)), death, kit.Add("pausegame", typeof(Image)) };
            panels[4].SetActive(false);

            var giant = kit.Add("gigante", typeof(gioco), typeof(Animator));
            var game = giant.GetComponent<gioco>();
            game.reclame = ad;
            camera.GetComponent<zoomcamera>().cameragui = gui;
            foreach (var panel in panels)
            {
                Link(game, panel);
                Link(camera.GetComponent<zoomcamera>(), panel);
            }
            kit.Child(giant, "corpo", typeof(corpo), typeof(BoxCollider2D));
            foreach (var side in new[] { "dx", "sx" })
            {
                kit.Child(giant, "gamba" + side, typeof(piedi), typeof(Animator), typeof(BoxCollider2D));
                kit.Child(giant, "manopiegata" + side, typeof(BoxCollider2D));
                var look = kit.Add("guarda" + side, typeof(collisoreguarda), typeof(BoxCollider2D));
                look.GetComponent<collisoreguarda>().destra = side == "dx";
                look.transform.position = new Vector3(side == "dx" ? 12 : -12, -9, 0);
            }

            // The sky and backdrop, after the giant so that its animator is the first of the scene.
            var sky = kit.Add("cielo", typeof(sfondo), typeof(cielo), typeof(SpriteRenderer), typeof(Animator));
            sky.GetComponent<SpriteRenderer>().sprite = new Sprite { name = "cielo " + scene };
            kit.Add("nuvole", typeof(muovicielo), typeof(SpriteRenderer));
            kit.Add("sfondodettaglio", typeof(sfondodettaglio), typeof(SpriteRenderer))
                .GetComponent<SpriteRenderer>().sprite = new Sprite { name = "sfondo " + scene };

            // The ground, which shakes under a stomp and blasts under the foot that landed; the tower
            // (its own Awake removes it before level 3) and, on the ice, the glacier.
            var ground = kit.Add("terra", typeof(trematerra), typeof(Animator), typeof(BoxCollider2D));
            ground.transform.position = new Vector3(0, -12, 0);
            var shake = ground.GetComponent<trematerra>();
            shake.puntoesplosione = kit.Child(ground, "puntoesplosione");
            shake.puntoesplosione.transform.localPosition = new Vector3(4, 2, 0);
            shake.puntoesplosione2 = kit.Child(ground, "puntoesplosione2");
            shake.puntoesplosione2.transform.localPosition = new Vector3(-4, 2, 0);
            kit.Add("torre", typeof(torre), typeof(Animator), typeof(BoxCollider2D)).transform.position = new Vector3(16, -6, 0);
            if (scene == "ghiaccio")
                kit.Add("ghiacciaio", typeof(ghiacciaio), typeof(Animator), typeof(BoxCollider2D)).transform.position = new Vector3(-16, -6, 0);

            // The foe spawner with its two spawn points, and the older spawners that the giant
            // switches off at the end (their script is off in these scenes).
            var spawner = kit.Add("EnemyManager", typeof(EnemyManager)).GetComponent<EnemyManager>();
            spawner.spawnPointsdx = kit.Child(spawner.gameObject, "spawnPointsdx").transform;
            spawner.spawnPointsdx.position = new Vector3(22, -9, 0);
            spawner.spawnPointssx = kit.Child(spawner.gameObject, "spawnPointssx").transform;
            spawner.spawnPointssx.position = new Vector3(-22, -9, 0);
            foreach (var side in new[] { "dx", "sx" })
            {
                var old = kit.Add("generatore" + side, typeof(generatore));
                old.transform.position = spawner.transform.Find("spawnPoints" + side).position;
                old.GetComponent<generatore>().enabled = false;
                Link(game, old);
            }

            if (scene == "liv5" || scene == "liv10" || scene == "liv15" || scene == "liv20")
            {
                var boss = kit.Add("mostro1", typeof(mostro1), typeof(Animator), typeof(SpriteRenderer));
                boss.transform.position = new Vector3(0, 4, 0);
                foreach (var side in new[] { "dx", "sx" })
                    kit.Child(boss, "braccio" + side, typeof(bracciomostro1), typeof(Animator), typeof(BoxCollider2D));
            }
            kit.Finish();
        }

        /// <summary>The giant's controls and bars: stomp, punch and weapon buttons, the special
        /// weapon's bar (full), pause, health bar, kill and coin texts, new-record badge.</summary>
        internal static GameObject Controls(SceneKit kit, string name)
        {
            var gui = kit.Add(name);
            var controls = kit.Child(gui, "pannellocomandi");
            foreach (var child in new[] { "bdestra", "bsinistra", "bdestramano", "bsinistramano", "tastocentrale" })
                kit.Child(controls, child, typeof(Image), typeof(Button));
            kit.Child(controls, "energiacentrale", typeof(Slider)).GetComponent<Slider>().value = 1;
            kit.Child(gui, "tastopausa", typeof(Image), typeof(Button));
            kit.Child(gui, "barraenergia", typeof(Slider));
            foreach (var child in new[] { "textmorti", "totmorti", "soldi" })
                kit.Child(gui, child, typeof(Text));
            kit.Child(gui, "newrecord", typeof(Image));
            return gui;
        }

        /// <summary>Links each field of the script named after an object of the hierarchy to that
        /// object (or its component of the field's type), as the editor does.</summary>
        internal static void Link(MonoBehaviour script, GameObject go)
        {
            var field = script.GetType().GetField(go.name);
            if (field != null)
                field.SetValue(script, field.FieldType == typeof(GameObject) ? go : (object)go.GetComponent(field.FieldType));
            foreach (Transform child in go.transform) Link(script, child.gameObject);
        }
    }
}
