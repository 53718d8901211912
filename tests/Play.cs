using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Plays the game as the start does: the scenes the host builds, its input lines and its frames.
/// </summary>
public static class Play
{
    static Play()
    {
        Scenes.Register();
    }

    /// <summary>A new player (an empty data folder) in the menu, where the game starts.</summary>
    public static PlayerData NewPlayer()
    {
        var dir = Path.Combine(Path.GetTempPath(), "seagame-tests", Guid.NewGuid().ToString("N"));
        Environment.SetEnvironmentVariable("GAME_DATA_DIR", dir);
        return Load("Menu");
    }

    /// <summary>A new player at sea (the menu comes first, as in the game).</summary>
    public static PlayerData AtSea(int mission, GameMode mode = GameMode.Missions)
    {
        NewPlayer();
        return Load("Game", mission, mode);
    }

    /// <summary>Loads a scene with the player's current save, as the game does on a scene change.</summary>
    public static PlayerData Load(string scene, int mission = 0, GameMode mode = GameMode.Missions)
    {
        Scenes.Data.currentMission = mission;
        Scenes.Data.currentGameMode = mode;
        SceneManager.LoadScene(scene);
        Program.Frame();
        return Scenes.Data;
    }

    /// <summary>Runs input lines, a frame after each, and returns what the program printed.</summary>
    public static string Lines(params string[] lines)
    {
        var output = new StringWriter();
        var stdout = Console.Out;
        Console.SetOut(output);
        try
        {
            foreach (var line in lines)
            {
                Program.Run(line);
                Program.Frame();
            }
        }
        finally
        {
            Console.SetOut(stdout);
        }
        return output.ToString();
    }
}
