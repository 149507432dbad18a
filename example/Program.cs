// The start: opens the Main Menu and plays the commands read from standard input, one a line.
using System;
using System.Globalization;
using UnityEngine;

public static class Program
{
    public static void Main()
    {
        Game.Start();
        string line;
        // Reading stops at end of input, when ReadLine gives null, or once a quit has been
        // requested, whether by the quit command or by game code during a command's frames.
        while (!Application.quitRequested && (line = Console.ReadLine()) != null)
        {
            // Empty entries are dropped, so extra spaces are harmless: "hold  shift+w  2" gives
            // hold, shift+w, 2.
            string[] w = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (w.Length == 0 || w[0].StartsWith("#")) continue;
            // The invariant culture makes "0.5" read as a half whatever the machine's locale.
            float F(int i) => float.Parse(w[i], CultureInfo.InvariantCulture);
            switch (w[0])
            {
                case "hold": Game.Hold(w[1], F(2)); break;
                case "press": Game.Press(w[1]); break;
                case "look": Game.Look(F(1), F(2)); break;
                case "scroll": Game.Scroll(F(1)); break;
                case "wait": Game.Run(F(1)); break;
                // One more frame lets the clicked method's effects play out before the next
                // command.
                case "click": Game.Click(w[1]); Game.Run(Game.Frame); break;
                case "status": Console.WriteLine(Game.Status()); break;
                case "quit": Application.Quit(); break;
                default: Console.WriteLine("Commands: hold KEYS SECONDS, press KEY, look DX DY, scroll V, wait SECONDS, click METHOD, status, quit"); break;
            }
        }
        // Quits at end of input if nothing has quit yet.
        if (!Application.quitRequested) Application.Quit();
    }
}
