using System.IO;
using System.Linq;
using System.Reflection;
using BeardedManStudios.Network;
using Example;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

public class MatchTests
{
    /// <summary>The host stakes the coins, both accept and count down: the host's match starts at
    /// once, the client's in its own time.</summary>
    static void Begin(Peer peer, int stake)
    {
        var lobby = TestKit.Get<entraserver>();
        var accepted = typeof(entraserver).GetField("clientaccettato", BindingFlags.NonPublic | BindingFlags.Instance);
        peer.Host.Execute("type casellasoldi " + stake);
        peer.Sees("THE GAME IS READY!");
        peer.Send("entraserver.next");
        peer.Until(() => (bool)accepted.GetValue(lobby));
        peer.Host.Execute("entraserver.next");
        peer.Host.Execute("wait 4");
    }

    /// <summary>Waits until the client's match has started too.</summary>
    static void ClientStarts(Peer peer)
    {
        peer.Sees("interfacciaclient: shown");
        peer.Sees("player/gigante: shown");
    }

    static bool Shown(string name) => TestKit.Find(name) is GameObject go && go.activeInHierarchy;

    [Fact]
    public void ServerPlaysTheGiantTheClientMirrorsItAndWinsWhenItFalls()
    {
        using var peer = new Peer();
        var host = peer.Host;
        inizio.scarponi = inizio.piedi.stivali3;
        inizio.armacent = inizio.armacentrale.pietra;
        Begin(peer, 150);
        // The owner gets its controls and its camera's view; its weapon sets the power here.
        Assert.True(Shown("interfacciaserver") && !Shown("interfacciaclient"));
        Assert.Equal(14, TestKit.Get<cameranet>().GetComponent<Camera>().orthographicSize);
        Assert.Equal(1800, inizio.potenzacentrale);
        ClientStarts(peer);
        // The client gets its panel, the bar size from the owner, and the giant's weapon and boots.
        peer.Sees("interfacciaserver/barraenergia (Slider): 1 of 1 -> 100 of 100");
        peer.Sees("player/gigante/scarpafortissimasx: shown");
        peer.Send("show netgioco");
        peer.Sees("itipocentrale = 10");
        peer.Sees("scarpe = 3");
        peer.Send("show inizio");
        peer.Sees("static potenzascarpe = 60");
        // Each peer's camera sends its weapon code to both: the client's, sent last, sets the power
        // on the host too.
        peer.Until(() => inizio.potenzacentrale == 35);

        host.Execute("netgioco.destra");
        peer.Sees("player/gigante (Animator): trigger destra");
        host.Execute("hit corpo x lancia1");
        Assert.Equal(88, netgioco.energia);
        peer.Sees("player/gigante/energiagigaclient (Slider): 100 of 100 -> 88 of 100");
        host.Execute("hit corpo x spada1");
        Assert.Equal(80, netgioco.energia);

        // At no health the giant dies on both and the client wins three times the stake.
        host.Execute("hit corpo x tronco");
        host.Execute("hit corpo x tronco");
        Assert.True(Shown("pannellomorte") && !Shown("pannellovittoria"));
        Assert.Equal("150", TestKit.Find("soldipersi").GetComponent<Text>().text);
        Assert.Equal(850, PlayerPrefs.GetInt("soldi"));
        peer.Sees("-> trigger morte");
        peer.Sees("pannellovittoria: shown");
        peer.Sees("pannellovittoria/soldivinti (Text): \"\" -> \"300\"");
        peer.Send("show inizio");
        peer.Sees("static soldi = 1300");

        // The client leaves: the host goes back to the menu.
        peer.Quit();
        peer.Until(() => SceneManager.GetActiveScene().name == "inizio");
        peer.Dispose();
        Assert.Contains("soldi\ti\t1300", File.ReadAllText(peer.Prefs));
    }

    [Fact]
    public void SquadDeploysOnBothPeersUntilItCanAffordNothingAndTheServerWinsOnce()
    {
        using var peer = new Peer();
        var host = peer.Host;
        Begin(peer, 100);
        ClientStarts(peer);
        peer.Sees("interfacciaclient/squadra/tsoldi (Text): \"\" -> \"100\"");
        peer.Send("squadra.posizionedx uno");
        peer.Send("squadra.posizionesx due");
        peer.Until(() => TestKit.Get<contadinonet>() != null);
        var crow = TestKit.Get<corvonet>();
        var peasant = TestKit.Get<contadinonet>();
        Assert.True(crow.destra && !peasant.destra && peasant.net);
        Assert.Equal(0.2f, peasant.velocita);
        Assert.All(new Component[] { crow, peasant }, foe => Assert.Equal("nemici", foe.tag));
        Assert.False(crow.IsOwner || peasant.IsOwner);
        peer.Sees("tsoldi (Text): \"90\" -> \"75\"");
        for (int i = 0; i < 8; i++) peer.Send("squadra.posizionedx uno");
        peer.Send("show squadra");
        peer.Sees("soldi = 5");

        // The host's hand kills a crow here; the peasant dies only where it is owned, and there
        // tells the host.
        host.Execute("hit corvonet manopiegatadx");
        Assert.Equal(910, inizio.soldi);
        host.Execute("hit contadinonet confine");
        host.Execute("wait 0.2");
        Assert.True(peasant);
        peer.Send("hit contadinonet confine");
        peer.Until(() => !peasant);
        Assert.Equal(920, inizio.soldi);
        Assert.Equal(8, Object.FindObjectsOfType<corvonet>().Length);

        // Nothing affordable and no foe left (the crows fly off after 33 s): the server wins twice
        // the stake, once.
        peer.Send("wait 35");
        peer.Until(() => Shown("pannellovittoria"));
        Assert.Equal(1120, inizio.soldi);
        Assert.Equal("100", TestKit.Find("soldivinti").GetComponent<Text>().text);
        peer.Sees("interfacciaclient: hidden");
        peer.Sees("interfacciaclient/squadra/pannellosquadra: hidden");
        peer.Sees("pannellomorte: shown");
        peer.Send("wait 2");
        peer.Send("show inizio");
        peer.Sees("static soldi = 910");
        System.Threading.Thread.Sleep(100);
        host.Run(0.1f);
        Assert.Equal(1120, PlayerPrefs.GetInt("soldi"));
        peer.Dispose();
        Assert.Contains("soldi\ti\t910", File.ReadAllText(peer.Prefs));
    }

    [Fact]
    public void SquadSlotsComeFromThePrefsAndAButtonRefillsOverItsUnitsTime()
    {
        string prefs = Path.GetTempFileName();
        File.WriteAllText(prefs, "soldiscommessa\ti\t40\ndue\ts\tspartano\n");
        var host = TestKit.Start("netgioco", prefs);
        // As the lobby shows it to the client when the match starts.
        TestKit.Get<entraserver>().interfacciaclient.SetActive(true);
        host.Run(Host.Frame);
        string Label(string name) => TestKit.Find(name).GetComponent<Text>().text;
        Image Icon(string name) => TestKit.Find(name).GetComponent<Image>();
        Assert.Equal(new[] { "iconacorvo", "iconaspartano", "iconacontadino2", "iconacavmagro", "iconacavlanciaspada" },
            new[] { "uno", "due", "tre", "quattro", "cinque" }.Select(slot => Icon("tasto" + slot + "sx").sprite.name));
        Assert.Equal(new[] { "10", "230", "20", "25", "30" },
            new[] { "uno", "due", "tre", "quattro", "cinque" }.Select(slot => Label("prezzo" + slot + "dx")));
        Assert.Equal("40", Label("tsoldi"));

        // Too dear: nothing is made and the button does not start refilling.
        host.Execute("squadra.posizionedx due");
        host.Execute("ricaricatasto.ricarica");
        Assert.Null(TestKit.Get<spartanonet>());
        Assert.Equal("40", Label("tsoldi"));
        var button = TestKit.Find("tastounodx").GetComponent<Button>();
        Assert.True(button.interactable);

        host.Execute("squadra.posizionesx uno");
        host.Execute("ricaricatasto.ricarica");
        Assert.False(TestKit.Get<corvonet>().destra);
        Assert.Equal("30", Label("tsoldi"));
        Assert.False(button.interactable);
        Assert.True(Icon("tastounodx").fillAmount < 0.1f);
        // A crow's button takes about 100 frames to fill.
        host.Execute("wait 1.5");
        Assert.False(button.interactable);
        host.Execute("wait 0.3");
        Assert.True(button.interactable && Icon("tastounodx").fillAmount >= 0.999f);
    }

    [Theory]
    [InlineData("contadino2", 0.2f, 10)]
    [InlineData("cavalieremagro", 0.2f, 10)]
    [InlineData("cavlanciaspada", 0.15f, 50)]
    [InlineData("soldatoinverno", 0.23f, 30)]
    [InlineData("arabo", 0.22f, 20)]
    [InlineData("trampolieresparta", 0.18f, 20)]
    [InlineData("cammello", 0.17f, 50)]
    [InlineData("tronco", 0.15f, 50)]
    [InlineData("catapulta", 0.03f, 50)]
    [InlineData("spartano", 0.16f, 50)]
    public void NetworkedFoeWalksAtItsFixedSpeedAndDiesOnItsOwnerPayingOnce(string prefab, float speed, int pay)
    {
        var host = TestKit.Start("netgioco");
        var unit = (GameObject)Resources.Load(prefab);
        unit.transform.position = new Vector3(22, -9, 0);
        SimpleNetworkedMonoBehavior foe = null;
        Networking.Instantiate(unit, NetworkReceivers.AllBuffered, made => foe = made);
        Assert.Equal("nemici", foe.tag);
        host.Run(0.5f);
        Assert.Equal(22 - 30 * speed, foe.transform.position.x, 3);
        // On a peer with frames twice as long it walks as far.
        for (int frame = 0; frame < 15; frame++) Engine.Step(1 / 30f);
        Assert.Equal(22 - 60 * speed, foe.transform.position.x, 3);

        host.Execute("hit " + foe.GetType().Name + " confine");
        // Frames of uneven length, as on a device: the death's 0.02 s wait ends in a long one.
        foreach (float frame in new[] { 0.005f, 0.005f, 0.005f, 0.05f }) Engine.Step(frame);
        host.Run(0.2f);
        Assert.False(foe);
        Assert.Equal(1, inizio.morti);
        Assert.Equal(pay, inizio.soldi);
    }
}
