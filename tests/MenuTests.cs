/*
 * Checks the main menu: panel switching, sound toggles, level and unit unlocks, the scene loaded
 * for each level number, quitting, and the sign-in buttons. StartWith resets the kit, writes the
 * given keys as preferences and saves them before starting the menu on that file, so the scene's
 * start reads them. Restart quits through Application.Quit and starts again on the same file, so a
 * test can check what persisted. Look reads a button's sprite name and interactable flag as one
 * pair, which the unlock checks compare against.
 */
using System.Linq;
using Example;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class MenuTests
{
    static string Scene => SceneManager.GetActiveScene().name;

    /// <summary>Starts the menu on a preferences file holding the given values.</summary>
    internal static Host StartWith(params (string key, object value)[] prefs)
    {
        TestKit.Reset();
        foreach (var (key, value) in prefs)
            if (value is int i) PlayerPrefs.SetInt(key, i); else PlayerPrefs.SetString(key, (string)value);
        // Saving before the start puts these keys in the file that the new menu is started on.
        PlayerPrefs.Save();
        return TestKit.Start("inizio", PlayerPrefs.FilePath);
    }

    /// <summary>Quits as the engine does (saving the preferences) and starts the menu again on them.</summary>
    internal static Host Restart()
    {
        // Quitting saves the preferences, and starting again on the same file shows what survives
        // a restart.
        Application.Quit();
        return TestKit.Start("inizio", PlayerPrefs.FilePath);
    }

    static (string sprite, bool interactable) Look(Component button) =>
        (button.GetComponent<Image>().sprite.name, button.GetComponent<Button>().interactable);

    [Fact]
    public void ExampleRunShowsPanelSoundCoinsAndLevelAndARestartKeepsThem()
    {
        var host = TestKit.Start();
        // The commands run in order: open options, toggle music, add money, load level 7 and print
        // inizio's statics. The printed trace is then searched for each effect.
        foreach (var line in new[] { "GESTIONEMENU.pannelloopzioni", "GESTIONEMENU.fxmusic", "inizio.addmoney", "GESTIONEMENU.caricaliv 7", "show inizio" })
            host.Execute(line);
        string printed = TestKit.Printed();
        Assert.Contains("menu/pannelloopz: shown", printed);
        Assert.Contains("menu/pannelloopz/musica (Image): attiva -> disattiva", printed);
        // The coin label goes from 0 to 25000, so a fresh start has no saved coins.
        Assert.Contains("negozio/soldi (Text): \"0\" -> \"25000\"", printed);
        Assert.Contains("scene: deserto", printed);
        Assert.Contains("static livelloscelto = 7", printed);

        // After the restart, addmoney's unlocks show levels 2 to 20 as active buttons, and music
        // stays off through its saved key of 0.
        host = Restart();
        host.Execute("GESTIONEMENU.pannellolivelli");
        Assert.All(Enumerable.Range(2, 19), n => Assert.Equal(("attivo", true), Look(TestKit.Find("livello" + n).transform)));
        Assert.Equal(0, PlayerPrefs.GetInt("Music"));
        Assert.Equal("disattiva", TestKit.Get<GESTIONEMENU>().musica.GetComponent<Image>().sprite.name);
    }

    [Fact]
    public void InizioStartsOnceLocksLevelsAndReadsTheSavedFlags()
    {
        // Only liv3 is saved, as 1, yet levels reads 1, 1, 0, 1, 0 for indices 0 to 4. So indices
        // 0 and 1 are open without any key, and 2 and 4 are closed.
        var host = StartWith(("liv3", 1));
        Assert.Contains("Login failed", TestKit.Log);
        Assert.Equal(new[] { 1, 1, 0, 1, 0 }, inizio.levels.Take(5));
        // Each key from liv2 to liv50 is written at start, and liv50 is left at 0.
        Assert.All(Enumerable.Range(2, 49), n => Assert.True(PlayerPrefs.HasKey("liv" + n)));
        Assert.Equal(0, PlayerPrefs.GetInt("liv50"));

        var first = TestKit.Get<inizio>();
        // Changing a static and reloading the menu checks that inizio survives scene loads as a
        // single instance and does not reset levels.
        inizio.levels[4] = 1;
        host.Execute("GESTIONEMENU.caricaliv 1");
        host.Load("inizio");
        Assert.Same(first, Assert.Single(Object.FindObjectsOfType<inizio>()));
        Assert.Equal(1, inizio.levels[4]);
    }

    [Fact]
    public void AddmoneyUnlocksLevelsToTwentyAndTheUnitsAndAdds25000()
    {
        var host = TestKit.Start();
        // Starting from 100 shows that addmoney adds 25000 rather than setting the total.
        inizio.soldi = 100;
        host.Execute("inizio.addmoney");
        Assert.Equal(25100, inizio.soldi);
        // liv0 through liv20 become 1 while liv21 stays 0, and each listed unit key is set to 1.
        Assert.All(Enumerable.Range(0, 21), n => Assert.Equal(1, PlayerPrefs.GetInt("liv" + n)));
        Assert.Equal(0, PlayerPrefs.GetInt("liv21"));
        Assert.All(new[] { "trampoli", "arabo", "cammello", "trampoliarabo", "barabo", "tronco", "soldatoinverno", "catapulta", "trampoliinverno", "spartano", "trampolispartano" },
            key => Assert.Equal(1, PlayerPrefs.GetInt(key)));
    }

    [Fact]
    public void SoundButtonsFlipSpriteVolumeAndSavedKeyAndStartShowsTheSavedState()
    {
        var host = TestKit.Start();
        var menu = TestKit.Get<GESTIONEMENU>();
        // With no saved keys, both buttons show attiva, music plays at volume 50 and effects at
        // 100.
        Assert.Equal(("attiva", "attiva"), (Look(menu.musica).sprite, Look(menu.suoni).sprite));
        Assert.Equal((50f, 100f), (AudioController.GetCategoryVolume("Music"), AudioController.GetCategoryVolume("SFX")));

        // Each toggle flips the sprite, the category volume and the saved key together. Off means
        // the sprite disattiva, volume 0 and key 0.
        host.Execute("GESTIONEMENU.fxmusic");
        host.Execute("GESTIONEMENU.fxsuoni");
        Assert.Equal(("disattiva", "disattiva"), (Look(menu.musica).sprite, Look(menu.suoni).sprite));
        Assert.Equal((0f, 0f), (AudioController.GetCategoryVolume("Music"), AudioController.GetCategoryVolume("SFX")));
        Assert.Equal((0, 0), (PlayerPrefs.GetInt("Music"), PlayerPrefs.GetInt("SFX")));

        host = Restart();
        menu = TestKit.Get<GESTIONEMENU>();
        Assert.Equal(("disattiva", "disattiva"), (Look(menu.musica).sprite, Look(menu.suoni).sprite));
        // The restart applies the saved keys at start and logs exactly one zero-volume line per
        // category.
        Assert.Equal(new[] { "Sound: Music volume 0", "Sound: SFX volume 0" }, TestKit.Log.Where(l => l.StartsWith("Sound: ") && l.EndsWith(" 0")));

        // Toggling back restores volumes 50 and 100 and keys of 1.
        host.Execute("GESTIONEMENU.fxmusic");
        host.Execute("GESTIONEMENU.fxsuoni");
        Assert.Equal(("attiva", "attiva"), (Look(menu.musica).sprite, Look(menu.suoni).sprite));
        Assert.Equal((50f, 100f), (AudioController.GetCategoryVolume("Music"), AudioController.GetCategoryVolume("SFX")));
        Assert.Equal((1, 1), (PlayerPrefs.GetInt("Music"), PlayerPrefs.GetInt("SFX")));
    }

    [Theory]
    [InlineData("pannellolivelli", "pannelloliv", false)]
    [InlineData("pannellomultiplayer", "pannellomulty", true)]
    [InlineData("pannelloteam", "pannellosquadra", true)]
    [InlineData("pannelloopzioni", "pannelloopz", false)]
    [InlineData("pannelloequipaggiamento", "pannelloequip", false)]
    public void EachPanelMethodShowsOnlyItsPanelAndSetsTheNetFlag(string method, string panel, bool net)
    {
        var host = TestKit.Start();
        var menu = TestKit.Get<GESTIONEMENU>();
        var panels = new[] { menu.pannelloliv, menu.pannelloopz, menu.pannelloequip, menu.pannellomulty, menu.pannellosquadra };
        // Every panel starts shown, so the check proves the method hides the other four. gioconet
        // starts opposite its expected value, so the check proves the method writes it: true only
        // for multiplayer and team.
        foreach (var p in panels) p.SetActive(true);
        negozio.gioconet = !net;
        host.Execute("GESTIONEMENU." + method);
        Assert.Equal(new[] { panel }, panels.Where(p => p.activeSelf).Select(p => p.name));
        Assert.Equal(net, negozio.gioconet);
    }

    [Fact]
    public void CaricalivLoadsTheSceneOfItsTableAndLiv6LoadsIceLevel12()
    {
        // This is the expected scene for each level number from 0 to 20. Every fifth level has its
        // own scene, and the levels between share a theme scene by block. Numbers outside 0 to 20
        // leave the menu loaded.
        string[] table = { "gioco", "liv1", "gioco", "gioco", "gioco", "liv5", "deserto", "deserto", "deserto", "deserto", "liv10",
            "ghiaccio", "ghiaccio", "ghiaccio", "ghiaccio", "liv15", "sparta", "sparta", "sparta", "sparta", "liv20" };
        // Running from -1 to 21 covers both out-of-range ends, on a fresh menu each time. Every
        // call stores the number and clears gioconet, even when no scene loads.
        for (int n = -1; n <= 21; n++)
        {
            var host = TestKit.Start();
            negozio.gioconet = true;
            host.Execute("GESTIONEMENU.caricaliv " + n);
            Assert.Equal(n >= 0 && n <= 20 ? table[n] : "inizio", Scene);
            Assert.Equal((n, false), (inizio.livelloscelto, negozio.gioconet));
        }
        var menu = TestKit.Start();
        negozio.gioconet = true;
        // liv6 loads level 12 in the ice scene, not level 6.
        menu.Execute("GESTIONEMENU.liv6");
        Assert.Equal(("ghiaccio", 12, false), (Scene, inizio.livelloscelto, negozio.gioconet));
    }

    [Fact]
    public void EscapeQuitsWhileMusicaReloadsTheMenuAndRestartsItsMusic()
    {
        var host = TestKit.Start();
        Assert.Contains("Sound: play giant", TestKit.Log);
        var menu = TestKit.Get<GESTIONEMENU>();
        // Time is paused and the won flag set first, so the check shows that Escape resets them to
        // 1 and false.
        Time.timeScale = 0;
        gioco.vittoria = true;
        TestKit.Log.Clear();
        // Escape both asks the engine to quit and reloads the menu, which gives a new GESTIONEMENU
        // instance and plays the giant music again.
        host.Execute("key Escape");
        Assert.True(Engine.QuitRequested);
        Assert.NotSame(menu, TestKit.Get<GESTIONEMENU>());
        Assert.Equal((1f, false), (Time.timeScale, gioco.vittoria));
        Assert.Contains("Sound: play giant", TestKit.Log);
    }

    [Fact]
    public void AchievementLeaderboardAndOverlayButtonsReachTheSignInStandIn()
    {
        var host = TestKit.Start();
        // Clearing the log first leaves the three sign-in lines as its only entries, in call
        // order.
        TestKit.Log.Clear();
        host.Execute("GESTIONEMENU.ShowAchievements");
        host.Execute("GESTIONEMENU.ShowLeaderboard");
        host.Execute("GESTIONEMENU.attivagamecircle");
        Assert.Equal(new[] { "Sign-in: achievements UI (not signed in)", "Sign-in: leaderboard UI (not signed in)", "Sign-in: overlay (not signed in)" }, TestKit.Log);
    }

    [Fact]
    public void AttivamenuOpensTheLevelPanelWhenAskedAndLevelButtonsFollowTheirFlags()
    {
        var host = StartWith(("liv2", 1));
        Assert.False(TestKit.Get<GESTIONEMENU>().pannelloliv.activeSelf);
        // With menulivaperto set, reloading the menu opens the level panel within one frame. Only
        // liv2 is saved, so level 2's button is active and level 3's is disabled.
        inizio.menulivaperto = true;
        host.Load("inizio");
        host.Run(Host.Frame);
        Assert.True(TestKit.Get<GESTIONEMENU>().pannelloliv.activeSelf);
        Assert.Equal(("attivo", true), Look(TestKit.Find("livello2").transform));
        Assert.Equal(("disattivo", false), Look(TestKit.Find("livello3").transform));
    }

    [Fact]
    public void TeamButtonsFollowTheirUnitKeyAndSquadIconsTheSavedNames()
    {
        // Unit keys decide the team buttons: arabo at 1 is active and cammello at 0 is disabled.
        // Slot names map to icona-prefixed sprites, and nessuno leaves the fifth icon with no
        // sprite, hence the null.
        var host = StartWith(("arabo", 1), ("cammello", 0),
            ("uno", "corvo"), ("due", "arabo"), ("tre", "trampolispartano"), ("quattro", "cavrosso"), ("cinque", "nessuno"));
        host.Execute("GESTIONEMENU.pannelloteam");
        Assert.Equal(("attivo", true), Look(TestKit.Find("teamarabo").transform));
        Assert.Equal(("disattivo", false), Look(TestKit.Find("teamcammello").transform));
        var icons = TestKit.Get<controlloiconascelta>();
        Assert.Equal(new[] { "iconacorvo", "iconaarabo", "iconatrampolispartano", "iconacavrosso", null },
            new[] { icons.icona1, icons.icona2, icons.icona3, icons.icona4, icons.icona5 }.Select(i => i.GetComponent<Image>().sprite?.name));
    }
}
