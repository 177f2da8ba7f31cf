using BeardedManStudios.Network;
using UnityEngine;
using UnityEngine.UI;

namespace Example
{
    /// <summary>The two-player match scene (`-- host`, `-- join ADDRESS`): the lobby with its stake
    /// (entraserver), the leave button, the chat window, the client's coins, the networking demo
    /// (spawn with its player prefab, distrugginet), and the match: the networked giant with the
    /// server's controls, the client's squad, the result panels. Both peers build it alike, so its
    /// networked objects get the same ids in the same order.</summary>
    static class Match
    {
        /// <summary>The port the scripts name.</summary>
        public const ushort Port = 15937;

        static Match() => Resources.placeholderMade += (path, prefab) =>
        {
            if (path == "giocatore") new SceneKit(asset: true).With(prefab, typeof(SpriteRenderer), typeof(DemoMove), typeof(prova));
        };

        [Builds("netgioco")]
        static void Build(string scene)
        {
            var kit = new SceneKit();
            kit.Add("NetworkingManager", typeof(NetworkingManager));
            var lobby = kit.Add("entraserver", typeof(entraserver)).GetComponent<entraserver>();
            var panel = lobby.interfentraserver = kit.Child(lobby.gameObject, "interfentraserver");
            lobby.messaggio = kit.Child(panel, "messaggio", typeof(Text)).GetComponent<Text>();
            lobby.contorovescia = kit.Child(panel, "contorovescia", typeof(Text)).GetComponent<Text>();
            lobby.casellasoldi = kit.Child(panel, "casellasoldi", typeof(InputField)).GetComponent<InputField>();
            lobby.gcasellasoldi = lobby.casellasoldi.gameObject;
            lobby.showsoldi = kit.Child(panel, "showsoldi", typeof(Text)).GetComponent<Text>();
            lobby.gshowsoldi = lobby.showsoldi.gameObject;
            lobby.gshowsoldi.SetActive(false);
            lobby.bottonestart = kit.Child(panel, "bottonestart", typeof(Image), typeof(Button));
            lobby.casellasoldi.onValueChanged.AddListener(text => lobby.cambia());
            kit.Add("tastoesci", typeof(tastoesci));
            kit.Add("chat", typeof(chat));
            kit.Add("daticlient", typeof(daticlient));
            var spawner = kit.Add("spawn", typeof(spawn)).GetComponent<spawn>();
            spawner.objectToSpawn = spawner.objectToSpawn2 = (GameObject)Resources.Load("giocatore");
            (spawner.pos1 = kit.Child(spawner.gameObject, "pos1")).transform.position = new Vector3(8, 0, 0);
            (spawner.pos2 = kit.Child(spawner.gameObject, "pos2")).transform.position = new Vector3(-8, 0, 0);
            kit.Add("distrugginet", typeof(distrugginet));

            // The match, shown by the lobby when it starts: the giant that the server plays, with its
            // body, feet, look-out sensors, sky and camera. The camera shows the giant when it
            // starts, so the giant wakes with both players in.
            var player = lobby.player = kit.Add("player");
            var giant = kit.Child(player, "gigante", typeof(netgioco), typeof(Animator));
            var game = giant.GetComponent<netgioco>();
            kit.Child(giant, "corpo", typeof(corponet), typeof(BoxCollider2D));
            foreach (var side in new[] { "dx", "sx" })
            {
                kit.Child(giant, "gamba" + side, typeof(piedinet), typeof(Animator), typeof(BoxCollider2D));
                var look = kit.Child(player, "guarda" + side, typeof(collisoreguardanet), typeof(BoxCollider2D));
                look.GetComponent<collisoreguardanet>().destra = side == "dx";
                look.transform.position = new Vector3(side == "dx" ? 12 : -12, -9, 0);
            }
            // The bar of the giant's health that the lobby shows to both, made after the giant so
            // that it starts after it.
            kit.Child(giant, "energiagigaclient", typeof(Slider), typeof(energiagigantenet));
            kit.Child(player, "cielo", typeof(cielo), typeof(Animator), typeof(SpriteRenderer));
            var camera = kit.Child(player, "Main Camera", typeof(Camera), typeof(cameranet)).GetComponent<cameranet>();
            camera.transform.position = new Vector3(0, 0, -10);
            camera.pronto1 = camera.pronto2 = true;
            camera.objectToSpawn = giant;
            giant.SetActive(false);

            // The server's controls and bars (the camera's GUI).
            var gui = camera.cameragui = Levels.Controls(kit, "interfacciaserver");

            // The client's panel: the squad with a button per slot and lane (right lane first, each
            // refilling after use) and the two lane points.
            var client = lobby.panclient = camera.pannelloclient = kit.Add("interfacciaclient");
            var squad = kit.Child(client, "squadra", typeof(squadra)).GetComponent<squadra>();
            var buttons = kit.Child(squad.gameObject, "pannellosquadra");
            foreach (var lane in new[] { "dx", "sx" })
                foreach (var slot in new[] { "uno", "due", "tre", "quattro", "cinque" })
                    kit.Child(buttons, "tasto" + slot + lane, typeof(Image), typeof(Button), typeof(ricaricatasto))
                        .GetComponent<ricaricatasto>().nometasto = slot;
            kit.Child(client, "pos1").transform.position = new Vector3(22, -9, 0);
            kit.Child(client, "pos2").transform.position = new Vector3(-22, -9, 0);

            // The result panels that the giant, the squad and the lobby share.
            var win = lobby.panvittoria = kit.Add("pannellovittoria", typeof(Image));
            kit.Child(win, "soldivinti", typeof(Text));
            kit.Child(win, "tsoldilivello", typeof(Text));
            var lose = lobby.panmorte = kit.Add("pannellomorte", typeof(Image));
            kit.Child(lose, "soldipersi", typeof(Text));
            // The scripts' fields named after these objects point at them (the squad's command panel
            // is its own); all of them start hidden.
            var parts = new[] { player, gui, client, win, lose, kit.Add("sfondovittoria", typeof(Image)), kit.Add("pausegame", typeof(Image)) };
            foreach (var part in parts)
                foreach (var script in new MonoBehaviour[] { game, squad, camera, lobby })
                    Levels.Link(script, part);
            squad.pannellocomandi = buttons;
            kit.Finish();
            foreach (var part in parts) part.SetActive(false);
        }
    }
}
