// Unity's part: starts at the scene Logo (or the named one) and reads one command a line.
using System;
using UnityEngine;

public static class Program
{
    public static void Main(string[] args)
    {
        Game.Start(args.Length > 0 ? args[0] : "Logo");
        string line;
        while (!Engine.QuitRequested && (line = Console.ReadLine()) != null)
            Commands.Run(line, Console.Out);
    }
}
