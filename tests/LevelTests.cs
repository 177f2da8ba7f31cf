/*
 * Level tests that load a level from the menu and then drive it with host commands such as
 * gioco.destra, hit and wait. Engine.frameStarting calls Track, which records each clone in the
 * shared seen map with the position it had before its first frame. Level clears that map once the
 * level has loaded. Spawned then filters the map down to clones of the prefabs referenced by the
 * spawners, so spawn counts and positions stay correct even after foes move or die. The static
 * inizio and gioco fields are set in Level's setup callback, or between commands, to steer each
 * scenario.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Example;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelTests
{
    /// <summary>Each clone seen, with where it appeared (taken before its first frame runs, so
    /// foes that walk or die later are still counted where they were spawned).</summary>
    static readonly Dictionary<GameObject, Vector3> seen = new Dictionary<GameObject, Vector3>();

    /// <summary>
    /// Subscribing in the static constructor hooks Track once, before any test here steps a frame.
    /// </summary>
    static LevelTests() => Engine.frameStarting += Track;

    static void Track()
    {
        // The ContainsKey check keeps each clone's first recorded position; later frames never
        // overwrite it.
        foreach (var g in Engine.SceneObjects().Where(g => g.name.EndsWith("(Clone)") && !seen.ContainsKey(g)))
            seen[g] = g.transform.position;
    }

    /// <summary>Starts at the menu, sets what the test needs, then loads the level as the level
    /// button does.</summary>
    internal static Host Level(int level, Action setup = null)
    {
        // The setup callback runs after the menu starts but before the level loads, so the level's
        // start logic reads the values it sets.
        var host = TestKit.Start();
        setup?.Invoke();
        host.Execute("GESTIONEMENU.caricaliv " + level);
        // Clearing after the load means only clones created during the level itself are counted.
        seen.Clear();
        return host;
    }

    static List<string> Triggers(string name) => TestKit.Find(name).GetComponent<Animator>().triggers;

    static bool ColliderOn(string name) => TestKit.Find(name).GetComponent<BoxCollider2D>().enabled;

    /// <summary>The foes spawned so far (by the spawners' prefabs), oldest first.</summary>
    static KeyValuePair<GameObject, Vector3>[] Spawned()
    {
        // Track runs first to catch clones created since the last frame started.
        Track();
        // Where(s => s) uses Unity's implicit bool, so a spawner that is missing or destroyed is
        // skipped. Every public field of each remaining spawner that holds a Unity object
        // contributes that object's name plus "(Clone)" as a spawnable kind.
        var kinds = new[] { (MonoBehaviour)TestKit.Get<EnemyManager>(), TestKit.Get<generatore>() }.Where(s => s)
            .SelectMany(s => s.GetType().GetFields().Select(f => f.GetValue(s) as UnityEngine.Object))
            .Where(o => o).Select(o => o.name + "(Clone)").ToArray();
        // Matching is by name only, so a clone of one of those prefabs counts no matter which
        // object created it.
        return seen.Where(p => kinds.Contains(p.Key.name)).ToArray();
    }

    static string[] Clones() => Spawned().Select(p => p.Key.name.Replace("(Clone)", "")).ToArray();

    /// <summary>
    /// Single throws if the name matches no object or more than one.
    /// </summary>
    static GameObject Part(string name) => Engine.SceneObjects().Single(g => g.name == name);

    static bool Shown(string name) => Part(name).activeSelf;

    /// <summary>
    /// Each row pairs a boots value with its expected potenzascarpe, Animator speed and visible
    /// boot pair, and a weapon with its potenzacentrale and button sprite. The shield is on only in
    /// the stivali2 row, so the shield renderer is checked both enabled and disabled.
    /// </summary>
    [Theory]
    [InlineData(inizio.piedi.normali, 13, 1.1f, null, inizio.armacentrale.palla, 35, "pallacentrale")]
    [InlineData(inizio.piedi.stivali2, 29, 1.25f, "scarpaforte", inizio.armacentrale.ghiaccio, 50, "ghiacciocentrale")]
    [InlineData(inizio.piedi.stivali3, 65, 1.4f, "scarpafortissima", inizio.armacentrale.pietra, 2500, "pietracetrale")]
    [InlineData(inizio.piedi.stivali4, 115, 1.6f, "stivali4", inizio.armacentrale.supersalto, 1900, "saltocentrale")]
    public void LevelSetupFollowsHealthBootsWeaponAndShield(inizio.piedi boots, int stomp, float speed, string shown,
        inizio.armacentrale weapon, int power, string button)
    {
        Level(1, () =>
        {
            inizio.energiagigante = 300;
            inizio.scarponi = boots;
            inizio.armacent = weapon;
            inizio.scudoattivo = boots == inizio.piedi.stivali2;
            inizio.morti = 7;
        });
        var game = TestKit.Get<gioco>();
        Assert.Equal(new Vector2(150, 30), game.barraenergia.GetComponent<RectTransform>().sizeDelta);
        Assert.Equal(300, game.barraenergia.maxValue);
        Assert.Equal(300, game.barraenergia.value);
        Assert.Equal(stomp, inizio.potenzascarpe);
        Assert.Equal(speed, game.GetComponent<Animator>().speed);
        // For each pair and side, the object must exist only when it is the row's shown pair. A
        // null shown value therefore requires all six objects to be absent.
        foreach (var pair in new[] { "scarpaforte", "scarpafortissima", "stivali4" })
            foreach (var side in new[] { "sx", "dx" })
                Assert.Equal(pair == shown, TestKit.Find(pair + side) != null);
        Assert.Equal(power, inizio.potenzacentrale);
        Assert.Equal(button, Part("tastocentrale").GetComponent<Image>().sprite.name);
        Assert.Equal(inizio.scudoattivo, TestKit.Find("scudofrontale").GetComponent<SpriteRenderer>().enabled);
        Assert.Equal("0", game.textmorti.text);
        // Although morti is set to 7 before loading, the counter shows 0, and level 1's total is
        // 10.
        Assert.Equal("10", game.totmorti.text);
    }

    [Theory]
    [InlineData(1, "liv1", "cielo", "sfondoliv1")]
    [InlineData(5, "liv5", "notte", "sfondoliv1")]
    [InlineData(7, "deserto", "cielo", "sfondi/deserto/deserto1")]
    [InlineData(12, "ghiaccio", "cielo ghiaccio", "sfondo ghiaccio")]
    public void SkyAndBackdropFollowTheLevel(int level, string scene, string sky, string backdrop)
    {
        Level(level);
        Assert.Equal(scene, UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
        Assert.Equal(sky, TestKit.Find("cielo").GetComponent<SpriteRenderer>().sprite.name);
        Assert.Equal(backdrop, TestKit.Find("sfondodettaglio").GetComponent<SpriteRenderer>().sprite.name);
    }

    [Fact]
    public void StompsAndPunchesLockButtonsAndTheBody()
    {
        var host = Level(1);
        var game = TestKit.Get<gioco>();
        // A foot move turns off both foot buttons and the body collider but leaves the hand
        // buttons on. The body returns after 0.25 s and the foot buttons after 0.5 s.
        host.Execute("gioco.destra");
        Assert.Equal("destra", Triggers("gigante").Last());
        Assert.False(game.bdestra.interactable || game.bsinistra.interactable);
        Assert.True(game.bdestramano.interactable && game.bsinistramano.interactable);
        Assert.False(ColliderOn("corpo"));
        host.Execute("wait 0.25");
        Assert.True(ColliderOn("corpo"));
        Assert.False(game.bdestra.interactable);
        host.Execute("wait 0.25");
        Assert.True(game.bdestra.interactable && game.bsinistra.interactable);

        host.Execute("gioco.sinistra");
        Assert.Equal("sinistra", Triggers("gigante").Last());
        Assert.Equal(1, TestKit.Find("gigante").GetComponent<Animator>().GetInteger("CurrentAnimation"));
        host.Execute("wait 0.5");
        // A hand move locks all four buttons but keeps the body collider on, and the hand buttons
        // return after 0.5 s.
        host.Execute("gioco.destramano");
        Assert.Equal("destramano", Triggers("gigante").Last());
        Assert.False(game.bdestra.interactable || game.bsinistra.interactable || game.bdestramano.interactable || game.bsinistramano.interactable);
        Assert.True(ColliderOn("corpo"));
        host.Execute("wait 0.5");
        Assert.True(game.bdestramano.interactable && game.bsinistramano.interactable);

        inizio.scudoattivo = true;
        foreach (var move in new[] { "destra", "sinistra", "destramano", "sinistramano" })
        {
            host.Execute("gioco." + move);
            // With the shield on, the trigger is the move name without "mano", then "scudo", then
            // "mano" again for hand moves. For example, sinistramano becomes sinistrascudomano and
            // destra becomes destrascudo.
            Assert.Equal(move.Replace("mano", "") + "scudo" + (move.EndsWith("mano") ? "mano" : ""), Triggers("gigante").Last());
        }
    }

    [Fact]
    public void FeetUnlockOnFoesShotsAndBulletsAndSensorsTurnTheGiant()
    {
        var host = Level(1);
        // The Animator's triggers list is held here; clearing it before each hit leaves only that
        // hit's triggers to inspect.
        var triggers = Triggers("gigante");
        foreach (var tag in new[] { "nemici", "uomoproiettile", "Bullet", "lancia1" })
            foreach (var foot in new[] { "gambadx", "gambasx" })
            {
                triggers.Clear();
                host.Execute($"hit {foot} x {tag}");
                // Nemici, uomoproiettile and Bullet unlock either foot, but lancia1 does not.
                Assert.Equal(tag != "lancia1", triggers.Contains("sbloccapiede"));
            }
        triggers.Clear();
        host.Execute("hit guardadx x Enemy");
        host.Execute("hit guardasx x Enemy");
        host.Execute("hit guardasx x nemici");
        // Enemy on each sensor turns the giant that way, while nemici on a sensor adds nothing.
        Assert.Equal(new[] { "guardadestra", "guardasinistra" }, triggers);
    }

    [Theory]
    [InlineData(inizio.armacentrale.palla, "usacatena", "Lancia", false)]
    [InlineData(inizio.armacentrale.ghiaccio, "usaghiaccio", "grandine", false)]
    [InlineData(inizio.armacentrale.pietra, "usaroccia", "urlo boom", true)]
    [InlineData(inizio.armacentrale.supersalto, "usasalto", "boomboom", true)]
    public void SpecialWeaponFiresOnAFullBarAndRefills(inizio.armacentrale weapon, string trigger, string sounds, bool pause)
    {
        var host = Level(1, () => inizio.armacent = weapon);
        var bar = TestKit.Get<gioco>().energiacentrale;
        // The second press fires nothing, which is why exactly one weapon trigger is expected.
        host.Execute("gioco.centrale");
        host.Execute("gioco.centrale");
        Assert.Single(Triggers("gigante"), trigger);
        Assert.Equal(weapon == inizio.armacentrale.ghiaccio, Triggers("cielo").Contains("grandine"));
        Assert.Equal(0.002f, bar.value, 4);
        host.Execute("wait 3");
        foreach (var sound in sounds.Split(' '))
            Assert.Single(TestKit.Log, "Sound: play " + sound);
        // Only pietra and supersalto leave the body collider off at 3 s, and it is back on 1.7 s
        // later.
        Assert.Equal(pause, !ColliderOn("corpo"));
        // The bar goes from 0.002 to 0.182 in 3 s, a refill of (0.182 − 0.002) / 3 = 0.06 per
        // second.
        Assert.Equal(0.182f, bar.value, 3);
        host.Execute("wait 1.7");
        Assert.True(ColliderOn("corpo"));
    }

    [Fact]
    public void BodyTakesEachWeaponsDamageTheGiantDiesAndItsPanelLeadsToTheMenu()
    {
        var host = Level(1);
        var damage = new Dictionary<string, int>
        {
            ["Bullet"] = 6, ["lancia1"] = 12, ["spada1"] = 8, ["spada2"] = 17, ["ascia1"] = 5, ["tronco"] = 45,
            ["uomoproiettile"] = 35, ["bracciomummia"] = 45, ["spadaarabo"] = 25, ["spadasparta"] = 30,
            ["braccioyeti"] = 55, ["pallaneve"] = 25, ["nemici"] = 0,
        };
        foreach (var pair in damage)
        {
            // Resetting energia before each hit makes every entry the damage of a single hit;
            // nemici does none.
            gioco.energia = 100;
            host.Execute("hit corpo x " + pair.Key);
            Assert.Equal(100 - pair.Value, gioco.energia);
        }
        TestKit.Printed();
        // Energia is still 100 after the zero-damage nemici hit. The first braccioyeti hit leaves
        // 100 − 55 = 45, and the second takes the bar from 45 to 0.
        host.Execute("hit corpo x braccioyeti");
        host.Execute("hit corpo x braccioyeti");
        Assert.Contains("barraenergia (Slider): 45 of 100 -> 0 of 100", TestKit.Printed());
        Assert.True(gioco.gigantemorto);
        Assert.Contains("morte", Triggers("gigante"));
        Assert.Contains("Sound: SFX volume 0", TestKit.Log);
        Assert.False(ColliderOn("corpo"));
        // The death panel appears between 1.9 and 2.1 s after the killing hit, and the morte
        // trigger has fired only once by then.
        host.Execute("wait 1.9");
        Assert.False(Shown("pannellomorte"));
        host.Execute("wait 0.2");
        Assert.True(Shown("pannellomorte"));
        Assert.Single(Triggers("gigante"), "morte");
        Assert.False(Shown("pannellocomandi") || Shown("generatoredx") || Shown("generatoresx"));

        // The death panel's button goes back to the menu.
        host.Execute("tornamenu.torna");
        Assert.NotNull(TestKit.Get<GESTIONEMENU>());
    }

    [Fact]
    public void VictoryUnlocksTheNextLevelAndPaysOnce()
    {
        // Level 3 needs 20 kills, as the total text shows. 19 kills do not end it; 20 do within
        // 0.5 s.
        var host = Level(3, () => inizio.soldi = 50);
        var game = TestKit.Get<gioco>();
        Assert.Equal("20", game.totmorti.text);
        inizio.soldi += 7;
        inizio.morti = 19;
        host.Execute("wait 0.1");
        Assert.False(Shown("pannellovittoria"));
        inizio.morti = 20;
        host.Execute("wait 0.5");
        Assert.True(gioco.vittoria);
        Assert.True(Shown("pannellovittoria") && Shown("sfondovittoria"));
        Assert.False(Shown("pannellocomandi") || Shown("generatoredx") || Shown("generatoresx"));
        Assert.False(TestKit.Get<EnemyManager>().enabled);
        // Winning level 3 unlocks level 4 in inizio.levels and also saves it under liv4.
        Assert.Equal(1, inizio.levels[4]);
        Assert.Equal(1, PlayerPrefs.GetInt("liv4"));
        // Money goes 50 + 7 earned in the level = 57, plus 300 at the end = 357. The level text
        // shows only the 7.
        Assert.Equal(357, inizio.soldi);
        Assert.Equal("7", game.tsoldilivello.text);
        Assert.Equal("300", game.tsoldifinelivello.text);
        Assert.Contains("vittoria", Triggers("gigante"));
    }

    [Fact]
    public void EndlessModeShowsInfinityAndTheNewRecordBadge()
    {
        var host = Level(0, () => inizio.mortitotali = 3);
        var game = TestKit.Get<gioco>();
        inizio.morti = 5;
        host.Execute("wait 0.1");
        // Level 0 shows ∞ instead of a kill target.
        Assert.Equal("∞", game.totmorti.text);
        Assert.Equal("5", game.textmorti.text);
        // With mortitotali set to 3 before loading, the badge stays hidden at 5 kills and appears
        // at 6.
        Assert.False(Shown("newrecord"));
        inizio.morti = 6;
        host.Execute("wait 0.1");
        Assert.True(Shown("newrecord"));
        Assert.False(gioco.vittoria || Shown("pannellovittoria"));
        host.Execute("gioco.finelivello");
        // Finishing saves the 6 kills as the new mortitotali.
        Assert.Equal(6, PlayerPrefs.GetInt("mortitotali"));
        host.Execute("wait 3");
        Assert.Equal("inizio", UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
        // After 3 s the menu scene is back with menulivaperto false.
        Assert.False(inizio.menulivaperto);

        // A second run with a higher stored total of 8 keeps the badge hidden at 7 kills.
        host = Level(0, () => inizio.mortitotali = 8);
        inizio.morti = 7;
        host.Execute("wait 0.1");
        Assert.False(Shown("newrecord"));
    }

    [Fact]
    public void EndOfLevelReportsSavesAndReturnsToTheLevelMenu()
    {
        var host = Level(1, () => inizio.mortitotali = 4);
        inizio.soldi = 1234;
        inizio.morti = 12;
        host.Execute("gioco.finelivello");
        // Level 1 with 12 kills logs the LEVEL1 and KILLS10 achievements but not KILLS50.
        Assert.Contains("Sign-in: achievement ACHIEVEMENT_ID_LEVEL1 not reported", TestKit.Log);
        Assert.Contains("Sign-in: achievement ACHIEVEMENT_ID_KILLS10 not reported", TestKit.Log);
        Assert.DoesNotContain("Sign-in: achievement ACHIEVEMENT_ID_KILLS50 not reported", TestKit.Log);
        Assert.Equal(1234, PlayerPrefs.GetInt("soldi"));
        // 12 kills beat the stored 4, so the total is saved.
        Assert.Equal(12, PlayerPrefs.GetInt("mortitotali"));
        // The scene is still liv1 at 2.8 s and back at the menu by 3 s, with one ad attempt logged
        // as Failed and the level panel open.
        host.Execute("wait 2.8");
        Assert.Equal("liv1", UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
        host.Execute("wait 0.2");
        Assert.Equal("inizio", UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
        Assert.Single(TestKit.Log, "Ads: show video -> Failed");
        Assert.True(TestKit.Get<attivamenu>().pannelloliv.activeSelf);

        host = Level(2, () => inizio.mortitotali = 40);
        inizio.morti = 12;
        host.Execute("gioco.finelivello");
        // 12 kills do not beat the stored 40, so neither the field nor the saved value drops to
        // 12.
        Assert.Equal(40, inizio.mortitotali);
        Assert.NotEqual(12, PlayerPrefs.GetInt("mortitotali"));
    }

    [Fact]
    public void LoadingSavedDataFillsTheGameState()
    {
        var host = Level(1);
        PlayerPrefs.SetInt("soldi", 900);
        PlayerPrefs.SetInt("scudoattivo", 1);
        PlayerPrefs.SetInt("mortitotali", 33);
        PlayerPrefs.SetInt("numvolteenergia", 2);
        PlayerPrefs.SetInt("energiagigante", 200);
        PlayerPrefs.SetInt("prezzoenergia", 700);
        PlayerPrefs.SetString("scarponi", "stivali3");
        PlayerPrefs.SetString("armacentrale", "pietra");
        host.Execute("gioco.caricadati");
        // Int keys fill the numeric fields, scudoattivo's 1 becomes true, and the boots and weapon
        // strings are read as enum values.
        Assert.Equal((900, true, 33, 2, 200, 700), (inizio.soldi, inizio.scudoattivo, inizio.mortitotali, inizio.numvolteenergia, inizio.energiagigante, inizio.prezzoenergia));
        Assert.Equal((inizio.piedi.stivali3, inizio.armacentrale.pietra), (inizio.scarponi, inizio.armacent));
    }

    [Fact]
    public void LoadingMissingOrBadSavedDataWritesDefaults()
    {
        var host = Level(1);
        PlayerPrefs.DeleteAll();
        PlayerPrefs.SetInt("soldi", -5);
        PlayerPrefs.SetInt("energiagigante", 50);
        PlayerPrefs.SetInt("prezzoenergia", 10);
        host.Execute("gioco.caricadati");
        // Values that are present load as stored even when odd, such as −5 money, but the stored
        // keys are then overwritten with 0, 100 and 500.
        Assert.Equal((-5, 50, 10), (inizio.soldi, inizio.energiagigante, inizio.prezzoenergia));
        Assert.Equal((0, 100, 500), (PlayerPrefs.GetInt("soldi"), PlayerPrefs.GetInt("energiagigante"), PlayerPrefs.GetInt("prezzoenergia")));
        // The fallback of 9 proves these keys were written with 0 rather than left missing.
        Assert.Equal((0, 0, 0), (PlayerPrefs.GetInt("scudoattivo", 9), PlayerPrefs.GetInt("mortitotali", 9), PlayerPrefs.GetInt("numvolteenergia", 9)));
        Assert.Equal("palla", PlayerPrefs.GetString("armacentrale"));
        // The weapon key gets palla, while the boots key stays absent.
        Assert.False(PlayerPrefs.HasKey("scarponi"));

        // The match's loader gets past the missing boots too.
        TestKit.Start("netgioco");
        Part("gigante").GetComponent<netgioco>().caricadati();
        Assert.Equal("palla", PlayerPrefs.GetString("armacentrale"));
    }

    [Fact]
    public void SpawnerSendsTheLevelsFoesAndZoomsOnTheFirst()
    {
        var host = Level(1);
        var roster = new[] { "contadino", "contadinosx", "contadino2", "contadino2sx", "corvo", "corvosx" };
        // Clones copy their prefab's tag, so every roster foe spawned in this test carries nemici.
        foreach (var name in roster) ((GameObject)Resources.Load(name)).tag = "nemici";
        Assert.Equal(10, inizio.uccisioni);
        // The first foe appears between 12.9 and 13.1 s after the level loads.
        host.Execute("wait 12.9");
        Assert.Empty(Clones());
        TestKit.Printed();
        host.Execute("wait 0.2");
        var first = Clones();
        Assert.Single(first);
        Assert.Contains(first[0], roster);
        var spawned = Spawned()[0];
        // It appears at x = ±22, y = −9, and the printed camera change zooms from size 14 at the
        // origin to size 6 on that foe's side.
        Assert.Equal(new Vector3(spawned.Value.x > 0 ? 22 : -22, -9, 0), spawned.Value);
        string printed = TestKit.Printed();
        Assert.Contains("new: " + spawned.Key.name, printed);
        Assert.Contains("size 14 at (0.00, 0.00, -10.00) -> size 6 at (" + (spawned.Value.x > 0 ? "" : "-"), printed);
        // 2.4 s later the camera is back at size 14 and three roster foes exist.
        host.Execute("wait 2.4");
        Assert.Equal(14, TestKit.Get<Camera>().orthographicSize);
        Assert.Equal(3, Clones().Length);
        Assert.All(Clones(), name => Assert.Contains(name, roster));
        // A second zoom keeps its own 2.2 s.
        host.Execute("zoomcamera.zoom");
        host.Execute("wait 1");
        Assert.Equal(6, TestKit.Get<Camera>().orthographicSize);
        host.Execute("wait 5.5");
        Assert.Equal(new Vector3(0, 0, -10), TestKit.Get<Camera>().transform.position);
    }

    [Fact]
    public void SpawnerWaitsOnAFullFieldAndStopsAtTheEnd()
    {
        var host = Level(2);
        // Twenty extra nemici objects fill the field.
        for (int i = 0; i < 20; i++) new GameObject("foe") { tag = "nemici" };
        host.Execute("wait 0.85");
        Assert.Single(Clones());
        // With the field full, the second clone comes only between 6.45 and 6.75 s after the load.
        host.Execute("wait 5.6");
        Assert.Single(Clones());
        host.Execute("wait 0.3");
        Assert.Equal(2, Clones().Length);
        foreach (var foe in GameObject.FindGameObjectsWithTag("nemici")) UnityEngine.Object.Destroy(foe);
        // Once the field is cleared, at least seven clones exist 10 s later.
        host.Execute("wait 10");
        Assert.True(Clones().Length >= 7);
        // Zero energy disables EnemyManager within 1 s, and no more clones come after that.
        gioco.energia = 0;
        host.Execute("wait 1");
        int atEnd = Clones().Length;
        host.Execute("wait 5");
        Assert.False(TestKit.Get<EnemyManager>().enabled);
        Assert.Equal(atEnd, Clones().Length);
    }

    [Fact]
    public void EndlessModeSpawnsByKillBands()
    {
        var host = Level(0);
        host.Execute("wait 3.05");
        // By 3.05 s three clones exist, all from the early peasant and crow set.
        Assert.Equal(3, Clones().Length);
        Assert.All(Clones(), name => Assert.Contains(name, new[] { "contadino", "contadinosx", "corvo", "corvosx" }));
        inizio.morti = 130;
        host.Execute("wait 1");
        var late = new[] { "trampoliereinverno", "trampoliereinvernosx", "soldatoinverno", "soldatoinvernosx", "spartano", "spartanosx", "trampolieresparta", "trampolierespartasx" };
        host.Execute("wait 4.1");
        // The first four clones are skipped, and the two that follow, spawned after morti jumps to
        // 130, must come from the late set.
        var clones = Clones().Skip(4).ToArray();
        Assert.Equal(2, clones.Length);
        Assert.All(clones, name => Assert.Contains(name, late));
    }

    [Fact]
    public void BossLevelsHoldTheBossAndThePrincessComesOnce()
    {
        var host = Level(10);
        // Level 10 needs one kill, runs mostro1's Animator at double speed and has two
        // bracciomostro1 arms.
        Assert.Equal(1, inizio.uccisioni);
        Assert.Equal(2f, TestKit.Get<mostro1>().GetComponent<Animator>().speed);
        Assert.Equal(2, UnityEngine.Object.FindObjectsOfType<bracciomostro1>().Length);
        host.Execute("wait 150");
        var princess = Clones();
        // Within 150 s exactly one princess clone comes, and no second one arrives in the next 150
        // s.
        Assert.Single(princess);
        Assert.Contains(princess[0], new[] { "principessa", "principessasx" });
        host.Execute("wait 150");
        Assert.Single(Clones());
    }

    [Fact]
    public void OldSpawnerSendsItsTwoKinds()
    {
        Level(1);
        // The fixed seed makes the 990 draws repeatable.
        UnityEngine.Random.InitState(7);
        var spawner = TestKit.Get<generatore>();
        for (int i = 0; i < 990; i++) Engine.Call(spawner, "genera", null);
        var kinds = Clones().GroupBy(n => n).ToDictionary(g => g.Key, g => g.Count());
        Assert.Equal(990, kinds["cava1"] + kinds["cava2"]);
        // Every call spawns cava1 or cava2, and 150–230 of 990 puts cava2 at about 15–23 percent.
        Assert.InRange(kinds["cava2"], 150, 230);
    }
}
