/*
 * Tests of the foes' behaviour: walking, hopping, taking blows, dying, paying, attacking and
 * launching shots. The empty scene "vuoto" holds foes cloned from their prefab placeholders, and
 * the match scene "netgioco" holds networked ones. No physics runs here. Touch stands in for a
 * contact: it makes a named, tagged collider, sends the trigger message to the foe, then destroys
 * the collider. Time moves through host.Run, host.Execute("wait ...") or Engine.Step, which lets a
 * test choose the length of each frame. Start fixes the random seed and the two blow strengths
 * that the energy checks depend on.
 */
using System.Linq;
using BeardedManStudios.Network;
using Example;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

public class FoeTests
{
    /// <summary>A foe as a level spawns it: its prefab's placeholder cloned at x.</summary>
    internal static GameObject Spawn(string prefab, float x) =>
        (GameObject)Object.Instantiate(Resources.Load(prefab), new Vector3(x, 0, 0), Quaternion.identity);

    /// <summary>What the physics does: a contact from a collider so named and tagged.</summary>
    static void Touch(GameObject target, string name, string tag = "Untagged", string message = "OnTriggerEnter2D")
    {
        // The foes' handlers decide by the other collider's name and tag, so a bare object named
        // "gambadx", "palla" and so on acts as that body part.
        var col = new GameObject(name) { tag = tag }.AddComponent<BoxCollider2D>();
        // DontRequireReceiver keeps a target with no matching handler from logging an error, which
        // would otherwise reach TestKit.Log.
        target.SendMessage(message, col, SendMessageOptions.DontRequireReceiver);
        // The collider is removed again so it cannot be counted by a later search for objects or
        // components.
        Object.Destroy(col.gameObject);
    }

    static Host Start()
    {
        var host = TestKit.Start("vuoto");
        // A fixed seed makes the random draws the same on every run.
        Random.InitState(3);
        // The shoe strength 20 and the second strength 40 are the values behind the expected
        // energy loss in the walking test.
        inizio.potenzascarpe = 20;
        inizio.potenzacentrale = 40;
        return host;
    }

    static int Energy(GameObject go, string prefab)
    {
        // Each prefab's script is a different class, so energia is read by reflection. The script
        // is found through the first type Prefabs.Foes lists for that prefab.
        var foe = go.GetComponent(Prefabs.Foes[prefab][0]);
        return (int)foe.GetType().GetField("energia").GetValue(foe);
    }

    [Theory]
    [InlineData("contadino", "gambadx", 10, true)]
    [InlineData("contadino2", "gambasx", 10, true)]
    [InlineData("cavalieremagro", "gambadx", 10, true)]
    [InlineData("cavlancia", "gambadx", 50, true)]
    [InlineData("cavrosso", "gambadx", 30, true)]
    [InlineData("arabo", "gambadx", 20, true)]
    [InlineData("trampoliere", "manopiegatadx", 20, true)]
    [InlineData("cammello", "gambadx", 50, true)]
    [InlineData("tronco", "gambadx", 50, false)]
    [InlineData("catapulta", "gambadx", 50, false)]
    [InlineData("spartano", "gambadx", 50, false)]
    public void FoeWalksFromItsSideHopsIsHurtDiesAndPaysOnce(string prefab, string blow, int pay, bool hops)
    {
        var host = Start();
        var right = Spawn(prefab, 10);
        var left = Spawn(prefab + "sx", -10);
        Assert.Equal("nemici", right.tag);
        // After 40 s both foes have walked inward from x = ±10 past ±9. A foe that hops still has
        // an upward speed at that moment.
        host.Run(40f);
        Assert.True(right.transform.position.x < 9f && left.transform.position.x > -9f);
        Assert.Equal(hops, right.GetComponent<Rigidbody2D>().velocity.y > 0f);
        // Half a second of frames twice as long walks as far.
        float x = right.transform.position.x;
        host.Run(0.5f);
        float walked = x - right.transform.position.x;
        // Fifteen steps of 1/30 s cover 0.5 s, the same time as the Run before them.
        for (int frame = 0; frame < 15; frame++) Engine.Step(1 / 30f);
        // Both halves must cover the same distance to two decimal places. For example, x = 5, a
        // first walk of 1 and a position of 3 after the steps give 5 - 1 - 3 = 1.
        Assert.Equal(walked, x - walked - right.transform.position.x, 2);

        int energy = Energy(right, prefab);
        Touch(right, blow);
        Touch(right, "palla");
        Touch(right, "sasso", "roccia");
        Touch(right, "terra", "colterra");
        // The four contacts take 20 + 40 + 40 + 5 = 105 in all.
        Assert.Equal(energy - 20 - 40 - 40 - 5, Energy(right, prefab));

        Touch(right, "confine");
        // Frames of uneven length, as on a device: the death's 0.02 s wait ends in a long one.
        Engine.Step(0.005f);
        Engine.Step(0.005f);
        Engine.Step(0.005f);
        Engine.Step(0.05f);
        host.Run(0.2f);
        // Object's bool conversion is false for a destroyed object, so this checks that the foe
        // has been removed.
        Assert.False(right);
        Assert.Equal(1, inizio.morti);
        Assert.Equal(pay, inizio.soldi);
        // A death leaves a coin effect and a corpse, both cloned from prefabs.
        Assert.NotNull(GameObject.Find("gsoldimorte(Clone)"));
        Assert.NotNull(GameObject.Find("cavalieremorto(Clone)"));

        // Setting vittoria kills the foe still on the field, which counts and pays just as a kill
        // does.
        gioco.vittoria = true;
        host.Run(0.2f);
        Assert.False(left);
        Assert.Equal(2, inizio.morti);
        Assert.Equal(2 * pay, inizio.soldi);
    }

    [Fact]
    public void PeasantsKickedToDeathInLevelOneCountPayAndTenWin()
    {
        var host = TestKit.Start();
        Random.InitState(1);
        host.Execute("GESTIONEMENU.caricaliv 1");
        host.Execute("wait 14");
        for (int kill = 1; kill <= 10; kill++)
        {
            // Waits up to 9 s, one second at a time, until a peasant has been spawned.
            for (int i = 0; i < 9 && TestKit.Get<contadino>() == null; i++) host.Execute("wait 1");
            var peasant = TestKit.Get<contadino>().gameObject;
            Assert.Equal("nemici", peasant.tag);
            // Reading the printed output empties it, so the read after the kill sees only this
            // kill's lines.
            TestKit.Printed();
            // The kick is repeated, up to 30 times, until the peasant object is gone.
            for (int i = 0; i < 30 && peasant; i++) host.Execute("hit contadino gambadx");
            host.Execute("wait 0.1");
            string printed = TestKit.Printed();
            Assert.Contains("gone: " + peasant.name, printed);
            // The tenth kill ends the level and kills the rest of the field, so the exact count is
            // not checked after it.
            if (kill < 10) Assert.Equal(kill, inizio.morti);
            if (kill == 1)
            {
                Assert.Contains("cameragui/textmorti (Text): \"0\" -> \"1\"", printed);
                Assert.Contains("cameragui/soldi (Text): \"0\" -> \"10\"", printed);
            }
        }
        // The tenth kill wins; the foes still on the field die with it and pay too.
        Assert.True(gioco.vittoria);
        Assert.True(TestKit.Find("pannellovittoria").activeSelf);
    }

    [Theory]
    [InlineData("contadino", "colliderdrago", "attacca3", true, true)]
    [InlineData("cavalieremagro", "colliderdrago", "attacca3", true, true)]
    [InlineData("cavlancia", "colliderdrago2", "attacco2", false, true)]
    [InlineData("cavrosso", "colliderdrago", "attacca3", true, true)]
    [InlineData("arabo", "colliderdrago", "attacco3", true, true)]
    [InlineData("trampoliere", "colliderdrago", "attacco3", true, true)]
    [InlineData("cammello", "colliderdrago", "attacca", true, true)]
    [InlineData("tronco", "colliderdrago", "attacca", true, true)]
    [InlineData("catapulta", "colliderdrago", "attacca", true, false)]
    [InlineData("spartano", "colliderdrago2", "attaccaspada", true, true)]
    public void FoeAttacksWhileItsTriggerHoldsThePlayerAndWalksWhenItLeaves(string prefab, string helper, string attack, bool stops, bool walksAgain)
    {
        var host = Start();
        var foe = Spawn(prefab, 10);
        host.Run(0.1f);
        var trigger = foe.transform.Find(helper).gameObject;
        float held = 0f;
        // The trigger is held by the giant, tagged "Player", for 360 frames. Only the drift in the
        // last 120 frames counts as held, which gives the foe time to settle into its attack.
        for (int frame = 0; frame < 360; frame++)
        {
            Touch(trigger, "gigante", "Player", "OnTriggerStay2D");
            float x = foe.transform.position.x;
            host.Run(Host.Frame);
            if (frame >= 240) held += x - foe.transform.position.x;
        }
        Assert.Contains(attack, foe.GetComponent<Animator>().triggers);
        Touch(trigger, "gigante", "Player", "OnTriggerExit2D");
        float before = foe.transform.position.x;
        // An attack under way ends its pause first (at most three times its 5 s wind-up).
        host.Run(15f);
        float walked = before - foe.transform.position.x;
        Assert.Equal(walksAgain, walked > 0f);
        // A foe that stops must drift less than a quarter of what it walks afterwards. A foe that
        // never walks again must not have drifted at all.
        if (stops) Assert.True(held < walked / 4 || !walksAgain && held == 0f, "held " + held + ", walked " + walked);
    }

    /// <summary>An attack asked for twice runs once, and the foe stands through its pause (the ram's
    /// first attack stops it after 0.6 s with no animation; its second one leaves walking to its
    /// trigger). In the match scene the foes are the networked ones.</summary>
    [Theory]
    [InlineData("vuoto", "cavlancia", "attaccaora2", "attacco2", true)]
    [InlineData("vuoto", "trampoliere", "attaccaora", "attacco3", true)]
    [InlineData("vuoto", "tronco", "attaccaora", null, true)]
    [InlineData("netgioco", "cavlancia", "attaccaora2", "attacco2", true)]
    [InlineData("netgioco", "tronco", "attaccaora2", "attacca", false)]
    [InlineData("netgioco", "tronco", "attaccaora", null, true)]
    public void AnAttackRunsOneAtATimeAndStandsThroughItsPause(string scene, string prefab, string method, string attack, bool pause)
    {
        var host = TestKit.Start(scene);
        Random.InitState(3);
        var foe = Foe(scene, prefab);
        host.Run(0.1f);
        // The same attack is asked for twice in a row; the animator must still record its trigger
        // only once.
        foe.SendMessage(method);
        foe.SendMessage(method);
        var triggers = foe.GetComponent<Animator>().triggers;
        // The loop runs until the attack's trigger appears, for at most 960 frames. Where no
        // animation is expected it runs 40 frames.
        for (int frame = 0; attack == null ? frame < 40 : !triggers.Contains(attack) && frame < 960; frame++) host.Run(Host.Frame);
        float x = foe.transform.position.x;
        host.Run(0.3f);
        // For 0.3 s after the attack starts, the foe must not move.
        if (pause) Assert.Equal(x, foe.transform.position.x);
        host.Run(16f);
        if (attack != null) Assert.Single(triggers, attack);
    }

    /// <summary>A foe of the scene: in the match scene the networked one, made as the squad makes it.</summary>
    static GameObject Foe(string scene, string prefab)
    {
        if (scene == "vuoto") return Spawn(prefab, 10);
        GameObject foe = null;
        // The foe is handed back through the callback, so this relies on the callback running
        // before Networking.Instantiate returns.
        Networking.Instantiate((GameObject)Resources.Load(prefab), NetworkReceivers.AllBuffered, made => foe = made.gameObject);
        return foe;
    }

    [Theory]
    [InlineData("vuoto")]
    [InlineData("netgioco")]
    public void SpartanLeapsOnceForAJumpAttack(string scene)
    {
        var host = TestKit.Start(scene);
        var foe = Foe(scene, "spartano");
        host.Run(0.1f);
        var script = foe.GetComponent(scene == "vuoto" ? typeof(spartano) : typeof(spartanonet));
        // The two public fields are set by reflection, so the same code drives both the local and
        // the networked spartan. Turning off the run and setting the jump attack should give
        // exactly one "sparta" sound in 0.5 s.
        script.GetType().GetField("corri").SetValue(script, false);
        script.GetType().GetField("attaccasalta").SetValue(script, true);
        host.Run(0.5f);
        Assert.Single(TestKit.Log, "Sound: play sparta");
    }

    /// <summary>The velocities of the shots launched so far; the shots are cleared.</summary>
    static Vector2[] Shots()
    {
        // The shots are found by their clone name "rocket(Clone)". They are destroyed so the next
        // call counts only new shots, and their velocities are read from the bodies already found.
        var shots = Object.FindObjectsOfType<Rigidbody2D>().Where(r => r.name == "rocket(Clone)").ToArray();
        foreach (var shot in shots) Object.Destroy(shot.gameObject);
        return shots.Select(r => r.velocity).ToArray();
    }

    [Fact]
    public void RangedFoesLaunchTheirShotWithTheVelocityTheirCodeSets()
    {
        var host = Start();
        // The lance knight throws its lance once its long-range trigger holds the giant (at most 1 s).
        var knight = Spawn("cavlancia", 10);
        var knightsx = Spawn("cavlanciasx", -10);
        host.Run(0.1f);
        for (int frame = 0; frame < 90; frame++)
        {
            Touch(knight.transform.Find("colliderdrago").gameObject, "gigante", "Player", "OnTriggerStay2D");
            Touch(knightsx.transform.Find("colliderdrago").gameObject, "gigante", "Player", "OnTriggerStay2D");
            host.Run(Host.Frame);
        }
        // Sorting by x puts the shot thrown to the left first and the one thrown to the right
        // second. Both have an upward speed of 20.
        var shots = Shots().OrderBy(v => v.x).ToArray();
        Assert.Equal(2, shots.Length);
        Assert.InRange(shots[0].x, -36f, -15f);
        Assert.InRange(shots[1].x, 15f, 36f);
        Assert.All(shots, v => Assert.Equal(20f, v.y));
        // Once the lance is thrown, the sprite of the lance held in hand is hidden.
        Assert.False(knight.transform.Find("lancia").GetComponent<SpriteRenderer>().enabled);
        Assert.Contains("Sound: play Lancia", TestKit.Log);

        // The catapult's animation event: the shot leaves 6 units above it.
        var catapult = Spawn("catapulta", 10);
        host.Run(0.1f);
        catapult.SendMessage("sparaforte");
        // The catapult stands at y = 0, so a shot at y = 6 leaves 6 units above it.
        Assert.Equal(6f, GameObject.Find("rocket(Clone)").transform.position.y);
        var stone = Shots().Single();
        Assert.InRange(stone.x, -32f, -11f);
        Assert.Equal(20f, stone.y);
        host.Run(Host.Frame);

        // The soldier on the iceberg throws his one spear.
        var soldier = Spawn("icebergsx", -10).transform.Find("soldatoiceberg").gameObject;
        host.Run(0.1f);
        soldier.SendMessage("attaccaora");
        host.Run(1.1f);
        // Asking a second time, 1.1 s after the first, still gives a single spear.
        soldier.SendMessage("attaccaora");
        host.Run(1.1f);
        var spear = Shots().Single();
        Assert.InRange(spear.x, 15f, 36f);
        Assert.Equal(20f, spear.y);

        // No prefab holds the projectile man: one of his own, who throws once per 23 s reload.
        var kit = new SceneKit();
        var man = kit.With(kit.Add("proiettileuomo", SceneKit.Body), typeof(proiettileuomo)).GetComponent<proiettileuomo>();
        kit.Finish();
        man.attacca = true;
        host.Run(5f);
        var bolt = Shots().Single();
        Assert.InRange(bolt.x, -36f, -15f);
        Assert.Equal(20f, bolt.y);
    }

    [Fact]
    public void CrowFliesAcrossAndPaysTenForASwat()
    {
        var host = Start();
        var crow = Spawn("corvo", 10);
        var crowsx = Spawn("corvosx", -10);
        host.Run(0.5f);
        Assert.Contains("Sound: play uccello", TestKit.Log);
        // The crow flies at a height of 486 with its gravity off. A swat sets gravity to 6 so the
        // body falls.
        Assert.Equal(486f, crow.transform.position.y);
        Assert.True(crow.transform.position.x < 10f && crowsx.transform.position.x > -10f);
        Assert.Equal(0f, crow.GetComponent<Rigidbody2D>().gravityScale);

        Touch(crow, "manopiegatadx");
        host.Run(0.1f);
        Assert.Equal(10, inizio.soldi);
        Assert.Contains("morto", crow.GetComponent<Animator>().triggers);
        Assert.Equal(6f, crow.GetComponent<Rigidbody2D>().gravityScale);
        Assert.NotNull(GameObject.Find("gsoldimorte(Clone)"));
        Assert.NotNull(GameObject.Find("sangue(Clone)"));
        // A second swat on the dead crow pays nothing more.
        Touch(crow, "manopiegatadx");
        Assert.Equal(10, inizio.soldi);
        host.Run(33f);
        Assert.False(crowsx);
    }

    [Fact]
    public void KillingThePrincessGivesTheGiantBackItsFullHealth()
    {
        var host = Start();
        // The kill sets the giant's energy back to energiagigante (150 here) from 20. The princess
        // pays no coins.
        inizio.energiagigante = 150;
        gioco.energia = 20;
        var princess = Spawn("principessa", 10);
        host.Run(0.5f);
        Assert.True(princess.transform.position.x < 10f);
        Touch(princess, "gambadx");
        host.Run(0.1f);
        Assert.False(princess);
        Assert.Equal(150f, gioco.energia);
        Assert.NotNull(GameObject.Find("gcuore(Clone)"));
        Assert.Equal(0, inizio.soldi);

        // A ball matches two of her checks: she still dies once.
        Touch(Spawn("principessa", 10), "palla", "palla");
        host.Run(0.1f);
        // Each princess leaves one heart, so two hearts mean the second princess, hit by a ball,
        // died only once.
        Assert.Equal(2, Object.FindObjectsOfType<Transform>().Count(t => t.name == "gcuore(Clone)"));
    }

    [Fact]
    public void IcebergPicksItsSideAndItsSoldierTakesItAlongWhenHeDies()
    {
        var host = Start();
        var berg = Spawn("iceberg", 10);
        var bergsx = Spawn("icebergsx", -10);
        host.Run(0.1f);
        Assert.Contains("iceberg", berg.GetComponent<Animator>().triggers);
        Assert.Contains("icebergsx", bergsx.GetComponent<Animator>().triggers);
        var soldier = berg.transform.Find("soldatoiceberg").gameObject;
        Touch(soldier, "gambadx");
        Assert.Equal(80, soldier.GetComponent<soldatoiceberg>().energia);
        // Killing the soldier removes the iceberg he stands on, which counts one kill and pays 50.
        Touch(soldier, "confine");
        Engine.Step(0.005f);
        Engine.Step(0.005f);
        Engine.Step(0.05f);
        host.Run(0.1f);
        Assert.False(berg);
        Assert.Equal(1, inizio.morti);
        Assert.Equal(50, inizio.soldi);
    }

    [Theory]
    [InlineData(5, 1.8f, 1000)]
    [InlineData(10, 2f, 3000)]
    [InlineData(15, 2.3f, 6000)]
    [InlineData(20, 3f, 10000)]
    public void BossTakesHitsThroughItsArmPaysOnceAtZeroAndWinsTheLevel(int level, float speed, int pay)
    {
        var host = TestKit.Start();
        // The count of 4 is set before loading so the test can check that loading a level sets it
        // back to 0.
        inizio.morti = 4;
        host.Execute("GESTIONEMENU.caricaliv " + level);
        var monster = TestKit.Get<mostro1>();
        Assert.Equal(speed, monster.GetComponent<Animator>().speed);
        Assert.Equal(0, inizio.morti);

        host.Execute("hit bracciomostro1 gambadx");
        // Each hit through the arm takes potenzascarpe from the boss's starting energy of 1000.
        // The energy bar follows the same value.
        Assert.Equal(1000 - inizio.potenzascarpe, monster.energia);
        Assert.Equal(monster.energia, monster.barraenergia.value);
        Assert.Contains("colpito", monster.barraenergia.GetComponent<Animator>().triggers);
        Assert.NotNull(GameObject.Find("effetto(Clone)"));
        while (monster.energia > 0) host.Execute("hit bracciomostro1 gambadx");
        host.Execute("wait 1");
        Assert.Contains("distrutto", monster.GetComponent<Animator>().triggers);
        Assert.Equal(1, inizio.morti);
        Assert.True(gioco.vittoria);
        // The reward is the level's payout plus 100 per level number; for example, level 5 gives
        // 1000 + 500 = 1500.
        Assert.Equal(pay + 100 * level, inizio.soldi);
    }
}
