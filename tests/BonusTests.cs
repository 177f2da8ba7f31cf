/*
 * Tests of the bonus round, which is reached from the menu by watching the rewarded video to its
 * end. Each test starts a fresh host with TestKit.Start and drives it with text commands through
 * host.Execute. Those commands press a button, hit a body part or wait some seconds. The tests
 * then read the active scene, the ad lines in TestKit.Log and the game's static fields. Bonus() is
 * the shared opening: it sets the ad result to Finished before the video command, so the scene
 * changes to "scommessa".
 */
using System.Linq;
using Example;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

public class BonusTests
{
    static string Scene => UnityEngine.SceneManagement.SceneManager.GetActiveScene().name;

    /// <summary>The menu, then the rewarded video watched to the end: the bonus round.</summary>
    static Host Bonus()
    {
        var host = TestKit.Start();
        Advertisement.SetResultForTest(ShowResult.Finished);
        host.Execute("unityreclame.ora");
        Assert.Equal("scommessa", Scene);
        return host;
    }

    [Theory]
    [InlineData(ShowResult.Failed)]
    [InlineData(ShowResult.Skipped)]
    public void UnwatchedVideoShowsTheInterstitialOnce(ShowResult result)
    {
        var host = TestKit.Start();
        Assert.Contains(TestKit.Log, l => l.StartsWith("Ads: initialised"));
        if (result != ShowResult.Failed) Advertisement.SetResultForTest(result);
        host.Execute("unityreclame.ora");
        host.Execute("unityreclame.ora");
        // Two video commands give two log lines for the default placement but only one for the
        // video placement. Whichever result comes back, the scene stays at the menu "inizio".
        Assert.Equal(2, TestKit.Log.Count(l => l.StartsWith("Ads: show default")));
        Assert.Equal(1, TestKit.Log.Count(l => l.StartsWith("Ads: show video")));
        Assert.Equal("inizio", Scene);
    }

    [Fact]
    public void BonusRoundDrawsSixPayoutsInTheirBands()
    {
        Bonus();
        int v1 = scommessareclame.val1;
        int[] vals = { v1, scommessareclame.val2, scommessareclame.val3, scommessareclame.val4, scommessareclame.val5, scommessareclame.val6 };
        // The six payouts scale with val1. For example, val1 = 100 gives val2 = 200, val3 between
        // 500 and 900, val4 between 1000 and 1400, val5 between 1500 and 1900, and val6 between
        // 2000 and 2900, each a whole multiple of 100.
        Assert.InRange(v1, 50, 199);
        Assert.Equal(2 * v1, vals[1]);
        int[] low = { 5, 10, 15, 20 }, high = { 9, 14, 19, 29 };
        for (int i = 0; i < 4; i++)
        {
            Assert.Equal(0, vals[i + 2] % v1);
            Assert.InRange(vals[i + 2] / v1, low[i], high[i]);
        }
        var labels = TestKit.Get<scommessareclame>();
        // The six labels must show the payouts in the same order, as plain decimal text.
        Assert.Equal(vals.Select(v => v.ToString()), new[] { labels.testo1, labels.testo2, labels.testo3, labels.testo4, labels.testo5, labels.testo6 }.Select(t => t.text));
    }

    [Fact]
    public void PeasantPaysTheHighestSlotOnceAfterThreeSeconds()
    {
        var host = Bonus();
        int coins = inizio.soldi;
        var peasant = TestKit.Get<contadinoreclame>();
        GameObject panel = peasant.pannelloreclame, effect = peasant.effetto;
        Assert.False(panel.activeSelf);
        Assert.False(effect.activeSelf);
        // Touching slot "tre" only lights the effect. The peasant then touches "uno", yet the
        // payout at the 3 s mark is val3, the highest slot touched.
        host.Execute("hit contadinoreclame tre");
        Assert.True(effect.activeSelf);
        host.Execute("hit contadinoreclame uno");
        host.Execute("wait 2.8");
        // At 2.8 s the panel is still hidden; 0.2 s later, at 3.0 s in all, it shows the payout.
        Assert.False(panel.activeSelf);
        host.Execute("wait 0.2");
        Assert.True(panel.activeSelf);
        Assert.Equal(scommessareclame.val3.ToString(), peasant.soldi.text);
        Assert.Equal(coins + scommessareclame.val3, inizio.soldi);
        // A slot touched after the payout adds nothing, so the coin count stays at coins + val3.
        host.Execute("hit contadinoreclame sei");
        host.Execute("wait 3");
        Assert.Equal(coins + scommessareclame.val3, inizio.soldi);
    }

    [Fact]
    public void JumpStartsTheCameraAndKickOpensTheSign()
    {
        var host = Bonus();
        int coins = inizio.soldi;
        var camera = TestKit.Get<Camera>();
        host.Execute("hit contadinoreclame uno");
        // Before the jump the zoom is off and the camera keeps its starting size of 5.
        Assert.False(camerareclame.attivazoom);
        Assert.Equal(5f, camera.orthographicSize);
        host.Execute("hit contadinoreclame salto");
        Assert.InRange(TestKit.Get<contadinoreclame>().GetComponent<Rigidbody2D>().velocity.y, 24f, 76f);
        // The peasant is moved by hand so the camera's follow can be checked. The camera takes x
        // and y from the peasant and keeps z at -5.
        TestKit.Find("contadinoreclame").transform.position = new Vector3(3, 4, 0);
        host.Execute("wait 0.1");
        Assert.Equal(6f, camera.orthographicSize);
        Assert.Equal(new Vector3(3, 4, -5), camera.transform.position);

        var sign = TestKit.Get<colreclame>();
        var linked = sign.collisore.GetComponent<BoxCollider2D>();
        host.Execute("hit colreclame gambadx");
        // A kick with the right leg neither marks the sign as hit nor enables its linked collider;
        // only the left leg does both.
        Assert.False(sign.colpito || linked.enabled);
        host.Execute("hit colreclame gambasx");
        Assert.True(sign.colpito && linked.enabled);

        // It lands in the top slot more than 3 s after the jump: that slot pays.
        host.Execute("wait 3");
        host.Execute("hit contadinoreclame sei");
        host.Execute("wait 3");
        Assert.Equal(coins + scommessareclame.val6, inizio.soldi);
    }
}
