using System;
using System.IO;
using System.Linq;
using MyketPlugin;
using TMPro;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Base of the tests: a fresh world and data folder, the host's scenes, and its commands with
/// their output captured.
/// </summary>
public abstract class HostTest : IDisposable
{
    readonly TextWriter console = Console.Out;
    protected readonly StringWriter output = new StringWriter();
    protected readonly string dataDir = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"));

    protected HostTest()
    {
        Directory.CreateDirectory(dataDir);
        Environment.SetEnvironmentVariable("GAME_DATA_DIR", dataDir);
        Console.SetOut(output);
        Scenes.RegisterAll();
        World.Reset();
        UnityEngine.Random.InitState(1);
    }

    /// <summary>Loads a scene by build index, as `load N` does, and runs the frame that loads it.</summary>
    protected void Load(int scene)
    {
        SceneManager.LoadScene(scene);
        World.Step();
    }

    /// <summary>Runs host commands; returns what they printed.</summary>
    protected string Run(params string[] commands)
    {
        int start = output.GetStringBuilder().Length;
        foreach (var command in commands) Commands.Execute(command);
        return output.ToString().Substring(start);
    }

    /// <summary>The first active GameObject with that name or path suffix.</summary>
    protected static GameObject Find(string name) => Commands.Find(name);

    /// <summary>The first active object of that type.</summary>
    protected static T One<T>() where T : UnityEngine.Object => UnityEngine.Object.FindObjectOfType<T>();

    /// <summary>The text shown by the TextMeshPro text of that object.</summary>
    protected static string Text(string name) => Find(name).GetComponent<TMP_Text>().text;

    /// <summary>The name of the sprite shown by the UI image of that object, or null when no such object is active.</summary>
    protected static string Sprite(string name) => Find(name)?.GetComponent<Image>().sprite.name;

    /// <summary>The audio manager's source that plays that sound.</summary>
    protected static AudioSource Source(string sound) =>
        AudioManager.current.gameObject.GetComponents<AudioSource>().FirstOrDefault(a => a.clip.name == sound);

    /// <summary>
    /// Runs the action with both stores (Unity IAP, used by the shop's buttons, and Myket) answering
    /// every purchase as paid, and puts them back to answering unpaid afterwards.
    /// </summary>
    protected static void WhileStoresAnswerPaid(Action action)
    {
        try
        {
            UnityPurchasing.answerPaid = true;
            MyketIAB.answerPaid = true;
            action();
        }
        finally
        {
            UnityPurchasing.answerPaid = false;
            MyketIAB.answerPaid = false;
        }
    }

    /// <summary>Restarts the program on the same data folder: a new world, then scene N.</summary>
    protected void Restart(int scene)
    {
        World.Reset();
        Load(scene);
    }

    public void Dispose()
    {
        World.Reset();
        Console.SetOut(console);
        Assert.DoesNotContain("[exception]", output.ToString());
        // The game keeps its save file inside the folder, so this removes it too.
        try { Directory.Delete(dataDir, true); } catch (IOException) { }
    }
}
