/*
 * Tests the shop screen through the example host. Each test starts from a fresh engine and empty
 * preferences via TestKit.Start or MenuTests, runs shop commands by name, and then checks four
 * things: inizio's statics, the shop's texts and object visibility, the Animator triggers on the
 * coins label, and the sounds counted in the shared log. The helpers look up the live negozio on
 * every access, so they follow whichever instance the current scene holds. A purchase shows up as
 * money taken, a coin sound, a "comprato" or "nosoldi" trigger, and one visible marker per slot.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class ShopTests
{
    /// <summary>
    /// Looked up again on each use, so after a restart or a reset it reaches the new shop rather
    /// than the old one.
    /// </summary>
    static negozio Shop => TestKit.Get<negozio>();

    /// <summary>
    /// The triggers fired on the coins label in order, so Last() gives the outcome of the most
    /// recent command.
    /// </summary>
    static List<string> Triggers => Shop.soldi.GetComponent<Animator>().triggers;

    /// <summary>
    /// Counts exact log lines for one sound. The log is cleared only by Reset, so the count adds up
    /// over the whole test.
    /// </summary>
    static int Coins(string sound) => TestKit.Log.Count(l => l == "Sound: play " + sound);

    /// <summary>The names of the given objects that are shown.</summary>
    static string[] Shown(params GameObject[] objects) => objects.Where(o => o.activeSelf).Select(o => o.name).ToArray();

    /// <summary>
    /// Only the equipped boots should appear here, so an empty result means normal boots.
    /// </summary>
    static string[] Boots => Shown(Shop.imstivali2, Shop.imstivali3, Shop.imstivali4, Shop.selstiv2, Shop.selstiv3, Shop.selstiv4);

    [Fact]
    public void FirstStartWritesTheDefaultsAndShowsThem()
    {
        TestKit.Start();
        // Reading with -1 as the fallback makes a missing key fail instead of passing as a stored
        // 0.
        var ints = new Dictionary<string, int> { ["pstivali2"] = 3000, ["pstivali3"] = 8000, ["pstivali4"] = 20000, ["pgrandine"] = 3000,
            ["ppietra"] = 10000, ["psalto"] = 5000, ["pscudo"] = 4000, ["soldi"] = 0, ["bstivali2"] = 0, ["scudoattivo"] = 0,
            ["energiagigante"] = 100, ["prezzoenergia"] = 500, ["numvolteenergia"] = 0, ["trampoli"] = 0, ["spartano"] = 0 };
        // Comparing key and value together makes a failure name the key that differed.
        Assert.All(ints, p => Assert.Equal((p.Key, p.Value), (p.Key, PlayerPrefs.GetInt(p.Key, -1))));
        Assert.Equal(("normali", "palla", "Guest"), (PlayerPrefs.GetString("scarponi"), PlayerPrefs.GetString("armacentrale"), PlayerPrefs.GetString("nomegiocatore")));
        Assert.Equal(new[] { "Guest", "0", "100", "500" }, new[] { Shop.tnomeattuale, Shop.soldi, Shop.energiagigante, Shop.prezzoenergia }.Select(t => t.text));
        // imscudo is passed in but expected hidden, because no shield is owned on a first start.
        Assert.Equal(new[] { "buystivali2", "buystivali3", "buystivali4", "buyghiaccio", "buypietra", "buysupersalto", "buyscudo", "selpalla" },
            Shown(Shop.buystivali2, Shop.buystivali3, Shop.buystivali4, Shop.buyghiaccio, Shop.buypietra, Shop.buysupersalto, Shop.buyscudo, Shop.selpalla, Shop.imscudo));
        Assert.Empty(Boots);
    }

    [Fact]
    public void SavedValuesAreLoadedAndTheStiltUnitSurvivesASave()
    {
        // Sets arabo but not cammello, so the two flags must load independently.
        var host = MenuTests.StartWith(("soldi", 1234), ("bstivali3", 1), ("scarponi", "stivali3"), ("bpietra", 1), ("armacentrale", "pietra"),
            ("scudoattivo", 1), ("energiagigante", 999), ("prezzoenergia", 256000), ("numvolteenergia", 9), ("mortitotali", 5),
            ("nomegiocatore", "Ada"), ("trampoli", 1), ("arabo", 1));
        Assert.Equal((1234, inizio.piedi.stivali3, inizio.armacentrale.pietra, true), (inizio.soldi, inizio.scarponi, inizio.armacent, inizio.scudoattivo));
        Assert.Equal((999, 256000, 9, 5), (inizio.energiagigante, inizio.prezzoenergia, inizio.numvolteenergia, inizio.mortitotali));
        Assert.Equal(("Ada", true, true, false), (Shop.tnomeattuale.text, negozio.btrampoli, negozio.barabo, negozio.bcammello));
        Assert.Equal(new[] { "imstivali3", "selstiv3" }, Boots);
        Assert.Equal(new[] { "selpietra", "imscudo" }, Shown(Shop.selpalla, Shop.selpietra, Shop.buypietra, Shop.buystivali3, Shop.imscudo, Shop.buyscudo));
        Assert.Equal("256000", Shop.prezzoenergia.text);
        // The price stays 256000, yet after saving the label reads MAX once energy reaches 1000.
        inizio.energiagigante = 1000;
        host.Execute("negozio.salva");
        Assert.Equal("MAX", Shop.prezzoenergia.text);
        Assert.Equal(1, PlayerPrefs.GetInt("trampoli"));
    }

    [Fact]
    public void BootsAreBoughtOnceEquippedAndOnlyTheEquippedShow()
    {
        var host = TestKit.Start();
        // One coin short of the 3000 default price, so the purchase is refused with no money
        // taken, no sound and a nosoldi trigger.
        inizio.soldi = 2999;
        host.Execute("negozio.comprastivali2");
        Assert.Equal((2999, inizio.piedi.normali, 0), (inizio.soldi, inizio.scarponi, Coins("coin")));
        Assert.Equal(new[] { "nosoldi" }, Triggers);
        Assert.Empty(Boots);

        // 25000 - 3000 = 22000.
        inizio.soldi = 25000;
        host.Execute("negozio.comprastivali2");
        Assert.Equal((22000, inizio.piedi.stivali2, 1), (inizio.soldi, inizio.scarponi, Coins("coin")));
        Assert.Equal("comprato", Triggers.Last());
        Assert.Equal(new[] { "imstivali2", "selstiv2" }, Boots);
        Assert.False(Shop.buystivali2.activeSelf);

        // 22000 - 20000 = 2000; equipping the fourth boots hides the second pair's icons.
        host.Execute("negozio.comprastivali4");
        Assert.Equal((2000, inizio.piedi.stivali4), (inizio.soldi, inizio.scarponi));
        Assert.Equal(new[] { "imstivali4", "selstiv4" }, Boots);
        // Already owned, so it is equipped again for free. The count stays at 2 (the stivali4
        // purchase made it 2), so re-equipping plays no coin sound.
        host.Execute("negozio.comprastivali2");
        Assert.Equal((2000, inizio.piedi.stivali2, 2), (inizio.soldi, inizio.scarponi, Coins("coin")));
        Assert.Equal(new[] { "imstivali2", "selstiv2" }, Boots);
        // 8000 is more than the 2000 left, so the purchase is refused and stivali2 stays equipped.
        host.Execute("negozio.comprastivali3");
        Assert.Equal((2000, inizio.piedi.stivali2, "nosoldi"), (inizio.soldi, inizio.scarponi, Triggers.Last()));
    }

    [Fact]
    public void WeaponsAreBoughtOnceAndOnlyTheEquippedMarkerShows()
    {
        var host = TestKit.Start();
        // Re-reads the markers each time, so it always reflects the current shop.
        GameObject[] Markers() => new[] { Shop.selpalla, Shop.selghiaccio, Shop.selpietra, Shop.selsalto };
        inizio.soldi = 20000;
        // 20000 - 3000 = 17000, - 10000 = 7000, - 5000 = 2000. The ball is free, and ghiaccio,
        // already owned, is reselected at no cost.
        foreach (var (buy, left, weapon, marker) in new[] { ("compraghiaccio", 17000, inizio.armacentrale.ghiaccio, "selghiaccio"),
            ("comprapietra", 7000, inizio.armacentrale.pietra, "selpietra"), ("comprasalto", 2000, inizio.armacentrale.supersalto, "selsalto"),
            ("comprapalla", 2000, inizio.armacentrale.palla, "selpalla"), ("compraghiaccio", 2000, inizio.armacentrale.ghiaccio, "selghiaccio") })
        {
            host.Execute("negozio." + buy);
            Assert.Equal((buy, left, weapon), (buy, inizio.soldi, inizio.armacent));
            Assert.Equal(new[] { marker }, Shown(Markers()));
        }
        // Only the three first-time purchases play the coin sound.
        Assert.Equal(3, Coins("coin"));
        Assert.Empty(Shown(Shop.buyghiaccio, Shop.buypietra, Shop.buysupersalto));
    }

    [Fact]
    public void ShieldIsBoughtOnceFor4000()
    {
        var host = TestKit.Start();
        // One short of the 4000 price.
        inizio.soldi = 3999;
        host.Execute("negozio.comprascudo");
        Assert.Equal((3999, false, "nosoldi"), (inizio.soldi, inizio.scudoattivo, Triggers.Last()));
        inizio.soldi = 9000;
        host.Execute("negozio.comprascudo");
        // The second purchase is ignored: 9000 - 4000 = 5000 with a single coin sound.
        host.Execute("negozio.comprascudo");
        Assert.Equal((5000, true, 1), (inizio.soldi, inizio.scudoattivo, Coins("coin")));
        Assert.Equal(new[] { "imscudo" }, Shown(Shop.imscudo, Shop.buyscudo));
    }

    [Fact]
    public void EnergyAdds100AndDoublesThePriceAtMostTenTimes()
    {
        var host = TestKit.Start();
        // Below the 500 starting price, so nothing changes.
        inizio.soldi = 499;
        host.Execute("negozio.energia");
        Assert.Equal((499, 100, 500), (inizio.soldi, inizio.energiagigante, inizio.prezzoenergia));
        inizio.soldi = 600000;
        // Of 11 attempts only 10 succeed. They cost 500 + 1000 + ... + 256000 = 511500, energy
        // ends at 100 + 10 * 100 = 1100, the price ends at 512000, and the limit refuses the
        // eleventh.
        for (int i = 0; i < 11; i++) host.Execute("negozio.energia");
        Assert.Equal((600000 - 511500, 1100, 512000, 10), (inizio.soldi, inizio.energiagigante, inizio.prezzoenergia, inizio.numvolteenergia));
        Assert.Equal(("MAX", "1100"), (Shop.prezzoenergia.text, Shop.energiagigante.text));
    }

    [Fact]
    public void ExampleRunKeepsCoinsBootsHealthAndNameOverARestartAndResetWipesThem()
    {
        var host = TestKit.Start();
        // Per the printed trace, addmoney brings coins from 0 to 25000. The second boot purchase
        // is free, and the two energy buys take 500 and then 1000, leaving 20500. The typed text
        // reaches the name only through cambianome.
        foreach (var line in new[] { "inizio.addmoney", "negozio.comprastivali2", "negozio.comprastivali2", "negozio.energia", "negozio.energia", "type nomegiocat Ada", "negozio.cambianome" })
            host.Execute(line);
        Assert.Equal(("Ada", "Ada"), (negozio.nomegiocatore, PlayerPrefs.GetString("nomegiocatore")));
        string printed = TestKit.Printed();
        // Removing \r lets the expected text match whichever line ending was printed.
        Assert.Contains("negozio/soldi (Text): \"25000\" -> \"22000\"\nnegozio/soldi (Animator): trigger comprato (#1)\nnegozio/selstiv2: shown\nnegozio/imstivali2: shown\nnegozio/buystivali2: hidden", printed.Replace("\r", ""));
        Assert.Contains("negozio/soldi (Text): \"21500\" -> \"20500\"\nnegozio/prezzoenergia (Text): \"1000\" -> \"2000\"\nnegozio/energiagigante (Text): \"200\" -> \"300\"", printed.Replace("\r", ""));

        host.Execute("negozio.salva");
        // Reloads after salva, so the values below are those read back from the preferences file.
        PlayerPrefs.Reload();
        Assert.Equal((20500, 1, "stivali2", 300, 2000, "Ada"), (PlayerPrefs.GetInt("soldi"), PlayerPrefs.GetInt("bstivali2"),
            PlayerPrefs.GetString("scarponi"), PlayerPrefs.GetInt("energiagigante"), PlayerPrefs.GetInt("prezzoenergia"), PlayerPrefs.GetString("nomegiocatore")));

        // numvolteenergia is expected to be 2 here although only prezzoenergia was checked in the
        // saved data.
        host = MenuTests.Restart();
        Assert.Equal((20500, inizio.piedi.stivali2, 300, 2, "Ada"), (inizio.soldi, inizio.scarponi, inizio.energiagigante, inizio.numvolteenergia, Shop.tnomeattuale.text));
        Assert.Equal(new[] { "imstivali2", "selstiv2" }, Boots);

        // Holds the current menu so the test can prove that reset brings up a different
        // GESTIONEMENU instance.
        var menu = TestKit.Get<GESTIONEMENU>();
        host.Execute("negozio.resettadati");
        Assert.NotSame(menu, TestKit.Get<GESTIONEMENU>());
        Assert.Equal((0, inizio.piedi.normali, 100, 500), (inizio.soldi, inizio.scarponi, inizio.energiagigante, inizio.prezzoenergia));
        // After reset, liv1 is 1 and liv2 is 0, prices are back to their defaults, and the name is
        // Guest again.
        Assert.Equal((0, 0, 1, 0, 3000, "Guest"), (PlayerPrefs.GetInt("bstivali2"), PlayerPrefs.GetInt("liv2"), PlayerPrefs.GetInt("liv1"),
            PlayerPrefs.GetInt("trampoli"), PlayerPrefs.GetInt("pstivali2"), PlayerPrefs.GetString("nomegiocatore")));
        printed = TestKit.Printed();
        Assert.Contains("negozio/soldi (Text): \"20500\" -> \"0\"", printed);
        Assert.Contains("negozio/energiagigante (Text): \"300\" -> \"100\"", printed);
        Assert.Contains("negozio/imstivali2: hidden", printed);
        Assert.Empty(Boots);
    }
}
