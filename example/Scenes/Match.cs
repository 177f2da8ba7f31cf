using BeardedManStudios.Network;
using UnityEngine;
using UnityEngine.UI;

namespace Example
{
    /// <summary>The two-player match scene (`-- host`, `-- join ADDRESS`): the lobby with its stake
    /// (entraserver), the leave button, the chat window, the client's coins, and the networking demo
    /// (spawn with its player prefab, distrugginet). Both peers build it alike, so its networked
    /// objects get the same ids in the same order.</summary>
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
            kit.Finish();
        }
    }
}
