using System;
using UnityEngine;

namespace Example
{
    /// <summary>
    /// The start: loads the menu scene and reads one command a line (see README.md), printing what
    /// changed on screen after each. At the end of input the program quits as the engine would,
    /// saving the preferences.
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            var host = new Host(Console.Out);
            host.Load("inizio");
            string line;
            while (!Engine.QuitRequested && (line = Console.ReadLine()) != null)
            {
                Console.WriteLine("> " + line);
                host.Execute(line);
            }
            if (!Engine.QuitRequested) Application.Quit();
            Console.WriteLine("quit");
            return 0;
        }
    }
}
