using System;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The start: registers the scenes, loads scene 0 as a build does, then runs typed commands until
/// quit or the end of input.
/// </summary>
public static class Program
{
    public static void Main()
    {
        Scenes.RegisterAll();
        var seed = Environment.GetEnvironmentVariable("GAME_SEED");
        if (!string.IsNullOrEmpty(seed))
        {
            if (int.TryParse(seed, out int value)) UnityEngine.Random.InitState(value);
            else Console.WriteLine("[host] GAME_SEED is not a whole number: " + seed);
        }
        SceneManager.LoadScene(0);
        World.Step();
        string line;
        while ((line = Console.ReadLine()) != null && Commands.Execute(line))
        {
        }
        if (!Commands.HasQuit) Application.Quit();
    }
}
