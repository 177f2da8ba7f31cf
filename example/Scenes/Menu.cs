using UnityEngine;
using UnityEngine.UI;

namespace Example
{
    /// <summary>The menu scene: the persistent state, the menu panels, the shop, the level and unit
    /// buttons and the squad icons.</summary>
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
            kit.Add("menu", typeof(GESTIONEMENU), typeof(attivamenu), typeof(musica), typeof(iniziotesta), typeof(Animator));
            kit.Add("negozio", typeof(negozio));
            kit.Add("unityreclame", typeof(unityreclame));
            var levels = kit.Add("livelli");
            for (int n = 0; n <= 20; n++)
                kit.Child(levels, "livello" + n, typeof(Image), typeof(Button), typeof(livello)).GetComponent<livello>().numliv = n;
            var units = kit.Add("squadra");
            foreach (var unit in Units)
                kit.Child(units, "team" + unit, typeof(Image), typeof(Button), typeof(team)).GetComponent<team>().tipocarattere = unit;
            kit.Add("iconescelta", typeof(controlloiconascelta));
            kit.Finish();
        }
    }
}
