/*
 * Drives the multiplayer lobby, the exit button, the spawn points and the chat window, and checks
 * their effects on both players. A Peer makes this process the host and starts a second process as
 * the client. Host state is read straight from components, statics and PlayerPrefs. Client state
 * is checked by sending commands to its terminal and matching the text it prints, in order. Each
 * Peer is disposed by `using` when its test ends. The chat test starts the networked scene alone,
 * with no second player.
 */
using System.IO;
using System.Reflection;
using BeardedManStudios.Network;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class LobbyTests
{
    [Fact]
    public void LobbyTakesTheStakeAndStartsTheMatchOnBothPeers()
    {
        using var peer = new Peer();
        var host = peer.Host;
        var lobby = TestKit.Get<entraserver>();
        Assert.Equal(1000, lobby.soldiserver);
        Assert.True(lobby.gcasellasoldi.activeSelf);
        // The client's coins reach the host only as frames run, so this waits rather than
        // asserting at once. The host's own count stays at the 1000 its file was saved with.
        peer.Until(() => lobby.soldiclient == 1100);
        peer.Send("show entraserver");
        peer.Sees("soldiclient = 1100");
        // Each case types a stake and checks what the lobby stored and showed. 5000 is too high,
        // an empty box reads as 0 and is too low, and 150 makes the game ready. The last case
        // leaves 150 staked for the rest of the test.
        foreach (var (typed, stake, message) in new[] { ("5000", 5000, "THE SUM IS TOO HIGH!"), ("", 0, "THE SUM IS TOO LOW!"), ("150", 150, "THE GAME IS READY!") })
        {
            host.Execute("type casellasoldi " + typed);
            // A tenth of a second of frames lets the lobby react to the typed text before the
            // checks.
            host.Run(0.1f);
            Assert.Equal(stake, lobby.soldiscommessi);
            Assert.Equal(message, lobby.messaggio.text);
        }
        Assert.Equal(150, PlayerPrefs.GetInt("soldiscommessa"));
        peer.Sees("THE GAME IS READY!");

        // The host accepts first: the client's acceptance then starts the match.
        var accepted = typeof(entraserver).GetField("clientaccettato", BindingFlags.NonPublic | BindingFlags.Instance);
        host.Execute("entraserver.next");
        peer.Send("entraserver.next");
        // The acceptance flag is private, so it is read by reflection. Waiting on it makes sure
        // the client's acceptance has reached the host before the countdown runs.
        peer.Until(() => (bool)accepted.GetValue(lobby));
        // Four seconds bring the countdown to 0 and start the match, taking the stake of 150 from
        // the host's 1000 and leaving 850.
        host.Execute("wait 4");
        Assert.Equal("0", lobby.contorovescia.text);
        Assert.True(lobby.player.activeSelf && lobby.interfacciaserver.activeSelf && !lobby.interfentraserver.activeSelf);
        Assert.Equal(850, inizio.soldi);
        peer.Send("wait 4");
        peer.Send("show inizio");
        peer.Sees("interfacciaclient: shown");
        peer.Sees("static soldi = 850");

        // The client goes back to its menu first, and then the host's own exit returns it to the
        // menu and closes its socket.
        peer.Send("entraserver.previus");
        peer.Sees("scene: inizio");
        host.Execute("entraserver.esciclient");
        Assert.Equal("inizio", SceneManager.GetActiveScene().name);
        Assert.False(Networking.PrimarySocket.Connected);
        // Disposing ends the client process, which saves its preferences file, so the stake stored
        // there can be read afterwards.
        peer.Dispose();
        Assert.Contains("soldiscommessa\ti\t150", File.ReadAllText(peer.Prefs));
    }

    [Fact]
    public void LeavingSendsBothPeersToTheMenu()
    {
        using var peer = new Peer();
        // The host's exit button alone must also bring the client back to the menu and clear the
        // in-game flag the client reports.
        peer.Host.Execute("tastoesci.esci");
        Assert.Equal("inizio", SceneManager.GetActiveScene().name);
        peer.Sees("scene: inizio");
        peer.Send("show entraserver");
        peer.Sees("static clientingioco = False");
    }

    [Fact]
    public void SpawnedPlayersAreNumberedOnBothPeersAndMovedOnlyByTheirOwner()
    {
        using var peer = new Peer();
        var host = peer.Host;
        // Before anything is spawned, no distrugginet object exists on either side, and the
        // client's hit command reports it missing.
        Assert.Null(TestKit.Find("distrugginet"));
        peer.Send("hit distrugginet x");
        peer.Sees("? no object distrugginet");
        // The host spawns on the right and the client on the left; the test waits until the
        // client's player appears on the host as Player_1.
        host.Execute("spawn.posizionedx");
        peer.Send("spawn.posizionesx");
        peer.Until(() => TestKit.Find("Player_1") != null);
        var mine = TestKit.Find("Player_0");
        var theirs = TestKit.Find("Player_1");
        Assert.Equal(new Vector3(8, 0, 0), mine.transform.position);
        Assert.Equal(new Vector3(-8, 0, 0), theirs.transform.position);
        peer.Sees("Player ID: 0");
        peer.Sees("My Player ID has been updated by the server to: 1");
        peer.Sees("Player ID: 1");
        host.Execute("key RightArrow");
        // One frame of the right arrow moves the host's player at 5 units per second, to 8 + 5 ×
        // Frame. The client's player stays at -8 because only its owner moves it.
        Assert.Equal(8 + 5 * Example.Host.Frame, mine.transform.position.x, 4);
        Assert.Equal(-8, theirs.transform.position.x);
    }

    [Fact]
    public void ChatWindowTogglesAndDaticlientFollowsTheCoins()
    {
        // Starts the networked game scene with no peer; gioconet is expected to be already true
        // there.
        var host = TestKit.Start("netgioco");
        var window = TestKit.Get<chat>().finestrachat;
        Assert.False(window.activeSelf);
        Assert.True(negozio.gioconet);
        host.Execute("chat.aprifinestra");
        Assert.True(window.activeSelf);
        host.Execute("chat.aprifinestra");
        Assert.False(window.activeSelf);
        // Starting from closed, aprifinestra2 called twice leaves the window open, so unlike
        // aprifinestra it does not flip back on the second call.
        host.Execute("chat.aprifinestra2");
        host.Execute("chat.aprifinestra2");
        Assert.True(window.activeSelf);
        // daticlient copies the menu's coin count within one frame.
        inizio.soldi = 321;
        host.Run(Example.Host.Frame);
        Assert.Equal(321, daticlient.soldiclient);
    }
}
