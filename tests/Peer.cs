using System;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Threading;
using BeardedManStudios.Network;
using Example;
using Xunit;

/// <summary>
/// Two players for real: this test process hosts the match through the example (menu, then
/// `host`), and a second process of the example joins it over the socket (`join` this machine's
/// address), fed commands on its standard input. Each side starts with its own saved coins.
/// Disposing ends the second process and closes this side's socket.
/// </summary>
sealed class Peer : IDisposable
{
    readonly Process process;
    readonly StringBuilder printed = new StringBuilder();
    int seen;
    bool ended;

    public Host Host { get; }

    /// <summary>The second player's preferences file.</summary>
    public string Prefs { get; } = Saved(1000);

    public Peer()
    {
        Host = TestKit.Start("inizio", Saved(1000));
        Assert.True(Program.TwoPlayers(Host, new[] { "host" }));
        var start = new ProcessStartInfo(Environment.GetEnvironmentVariable("DOTNET_HOST_PATH") ?? "dotnet")
        {
            RedirectStandardInput = true,
            RedirectStandardOutput = true
        };
        foreach (var arg in new[] { typeof(Program).Assembly.Location, "join", UnityEngine.Network.player.ipAddress })
            start.ArgumentList.Add(arg);
        start.Environment["GIANT_PLAYERPREFS"] = Prefs;
        process = Process.Start(start);
        process.OutputDataReceived += (sender, e) => { lock (printed) printed.AppendLine(e.Data); };
        process.BeginOutputReadLine();
        try { Sees("scene: netgioco"); Until(() => entraserver.clientingioco); }
        catch { Dispose(); throw; }
    }

    static string Saved(int coins)
    {
        string file = Path.Combine(Path.GetTempPath(), "giant-test-" + Guid.NewGuid().ToString("N"));
        File.WriteAllText(file, "soldi\ti\t" + coins + "\n");
        return file;
    }

    /// <summary>The second player quits (closes its terminal's input): the program saves and ends.</summary>
    public void Quit() => process.StandardInput.Close();

    /// <summary>Types a command in the second player's terminal.</summary>
    public void Send(string line) => process.StandardInput.WriteLine(line);

    /// <summary>Runs this side's frames until the condition holds (at most 30 s of real time).</summary>
    public void Until(Func<bool> done)
    {
        var clock = Stopwatch.StartNew();
        while (!done())
        {
            lock (printed) Assert.True(clock.Elapsed.TotalSeconds < 30, "timed out; the second player printed:\n" + printed);
            Host.Run(Host.Frame);
            Thread.Sleep(5);
        }
    }

    /// <summary>Waits until the second player prints the text, after what it printed before.</summary>
    public void Sees(string text) => Until(() =>
    {
        lock (printed)
        {
            int at = printed.ToString().IndexOf(text, seen, StringComparison.Ordinal);
            if (at >= 0) seen = at + text.Length;
            return at >= 0;
        }
    });

    public void Dispose()
    {
        if (ended) return;
        ended = true;
        process.StandardInput.Close();
        if (!process.WaitForExit(10000)) process.Kill(true);
        process.WaitForExit();
        Networking.Disconnect();
        Host.Run(Host.Frame);
    }
}
