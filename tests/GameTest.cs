using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test on a fresh save folder and a fresh engine, driven through the example's calls.</summary>
public abstract class GameTest : IDisposable
{
    protected readonly string saveFolder = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));
    readonly StringWriter output = new StringWriter();
    readonly TextWriter console = Console.Out;

    protected GameTest()
    {
        Environment.SetEnvironmentVariable("GAME_DATA_PATH", saveFolder);
        Console.SetOut(output);
        Game.Setup();
    }

    /// <summary>Starts at a scene as the start command does.</summary>
    protected void Start(string scene) => Game.Open(scene);

    /// <summary>Runs one typed command; returns what it printed.</summary>
    protected string Run(string command)
    {
        int from = output.GetStringBuilder().Length;
        Commands.Run(command, output);
        return output.ToString().Substring(from);
    }

    protected string Show() => Commands.Show();

    /// <summary>The Text on the only active object of that path.</summary>
    protected string TextOf(string path) => Commands.Find(path).GetComponent<UnityEngine.UI.Text>().text;

    public virtual void Dispose()
    {
        Console.SetOut(console);
        Environment.SetEnvironmentVariable("GAME_DATA_PATH", null);
        if (Directory.Exists(saveFolder)) Directory.Delete(saveFolder, true);
    }
}
