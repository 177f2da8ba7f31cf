using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Net.Sockets;
using System.Threading;
using BeardedManStudios.Network;
using UnityEngine;

namespace Example
{
    /// <summary>
    /// The start: loads the menu scene and reads one command a line (see README.md), printing what
    /// changed on screen after each. With `host` or `join ADDRESS` it then hosts or joins a
    /// two-player match, whose frames go on between commands. At the end of input the program
    /// quits as the engine would, saving the preferences.
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            var host = new Host(Console.Out);
            host.Load("inizio");
            bool live = TwoPlayers(host, args);
            var lines = new BlockingCollection<string>();
            new Thread(() =>
            {
                for (string read; (read = Console.ReadLine()) != null;) lines.Add(read);
                lines.CompleteAdding();
            }) { IsBackground = true }.Start();
            while (!Engine.QuitRequested && !lines.IsCompleted)
            {
                if (lines.TryTake(out string line, live ? (int)(Host.Frame * 1000) : Timeout.Infinite))
                {
                    Console.WriteLine("> " + line);
                    host.Execute(line);
                }
                else if (live)
                {
                    host.Run(Host.Frame);
                    host.Report();
                }
            }
            if (!Engine.QuitRequested) Application.Quit();
            Console.WriteLine("quit");
            return 0;
        }

        /// <summary>`host` hosts on the match port, `join ADDRESS` joins the host at that address;
        /// either then loads the match scene. False when the arguments ask for neither or the
        /// connection fails.</summary>
        public static bool TwoPlayers(Host host, string[] args)
        {
            var words = args.Where(a => a != "--").ToArray();
            if (words.Length == 0) return false;
            try
            {
                if (words[0] == "host") Networking.Host(Match.Port);
                else if (words[0] == "join" && words.Length > 1) Networking.Connect(words[1], Match.Port);
                else
                {
                    Console.WriteLine("? usage: host | join ADDRESS");
                    return false;
                }
            }
            catch (SocketException e)
            {
                Console.WriteLine("? " + words[0] + ": " + e.Message);
                return false;
            }
            host.Load("netgioco");
            return true;
        }
    }
}
