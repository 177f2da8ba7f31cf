using UnityEngine;
using UnityEngine.UI;

namespace Example
{
    /// <summary>The menu scene: the persistent state, the menu music, the menu with its five panels
    /// (levels, options, equipment, multiplayer, team), the shop, the rewarded ad button, the level
    /// and unit buttons and the squad icons.</summary>
    static class Menu
    {
        /// <summary>The unit keys that the team buttons follow.</summary>
        static readonly string[] Units =
            { "trampoli", "arabo", "cammello", "trampoliarabo", "tronco", "catapulta", "soldatoinverno", "trampoliinverno", "spartano", "trampolispartano" };

        [Builds("inizio")]
        static void Build(string scene)
        {
            var kit = new SceneKit();
            kit.Add("inizio", typeof(inizio));
            kit.Add("musica", typeof(musica));
            var menu = kit.Add("menu", typeof(GESTIONEMENU), typeof(attivamenu), typeof(iniziotesta), typeof(Animator));
            var gestione = menu.GetComponent<GESTIONEMENU>();
            // The panels start hidden; attivamenu decides the level panel.
            GameObject Panel(string name) { var p = kit.Child(menu, name); p.SetActive(false); return p; }
            gestione.pannelloliv = menu.GetComponent<attivamenu>().pannelloliv = Panel("pannelloliv");
            gestione.pannelloopz = Panel("pannelloopz");
            gestione.pannelloequip = Panel("pannelloequip");
            gestione.pannellomulty = Panel("pannellomulty");
            gestione.pannellosquadra = Panel("pannellosquadra");
            gestione.suoni = kit.Child(gestione.pannelloopz, "suoni", typeof(Image), typeof(Button)).GetComponent<Button>();
            gestione.musica = kit.Child(gestione.pannelloopz, "musica", typeof(Image), typeof(Button)).GetComponent<Button>();
            kit.Add("negozio", typeof(negozio));
            kit.Add("unityreclame", typeof(unityreclame));
            var levels = new livello[21];
            for (int n = 0; n <= 20; n++)
                (levels[n] = kit.Child(gestione.pannelloliv, "livello" + n, typeof(Image), typeof(Button), typeof(livello)).GetComponent<livello>()).numliv = n;
            var units = new team[Units.Length];
            for (int i = 0; i < Units.Length; i++)
                (units[i] = kit.Child(gestione.pannellosquadra, "team" + Units[i], typeof(Image), typeof(Button), typeof(team)).GetComponent<team>()).tipocarattere = Units[i];
            kit.Child(gestione.pannellosquadra, "iconescelta", typeof(controlloiconascelta));
            kit.Finish();
            // As the editor left them: levels 0 and 1 open, the other levels and the units locked,
            // the shield image hidden.
            foreach (var l in levels) Look(l.gameObject, l.numliv < 2 ? l.attivo : l.disattivo, l.numliv < 2);
            foreach (var u in units) Look(u.gameObject, u.disattivo, false);
            kit.Get<negozio>().imscudo.SetActive(false);
        }

        static void Look(GameObject button, Sprite sprite, bool interactable)
        {
            button.GetComponent<Image>().sprite = sprite;
            button.GetComponent<Button>().interactable = interactable;
        }
    }
}
