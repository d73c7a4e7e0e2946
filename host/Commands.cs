/*
 * Reads one text command at a time, echoes it and drives the game from it: stepping World frames,
 * invoking buttons, feeding a finger or key to InputHost, loading scenes and printing the active
 * object tree. All and AddTree walk the loaded hierarchy, PathOf and Find name and search it, and
 * Click and Show are built on Find and All. HasQuit is shared state, set by Application.quitting
 * and cleared by World.ResetDone, and every Execute returns false while it is set.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using TMPro;
using UnityEngine;
using UnityEngine.InputSystem;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Video;

/// <summary>
/// The typed commands: frames, clicks, one finger, keys, scene loads and a look at what the screen shows.
/// </summary>
public static class Commands
{
    /// <summary>
    /// Numbers are parsed and printed with the invariant culture, so "0.5" reads the same on every
    /// locale.
    /// </summary>
    static readonly CultureInfo Inv = CultureInfo.InvariantCulture;

    static Commands()
    {
        // The subscriptions happen in the static constructor, which runs on first use of Commands,
        // so a quit before then is not seen.
        Application.quitting += () => HasQuit = true;
        World.ResetDone += () => HasQuit = false;
    }

    /// <summary>The game has quit (Application.Quit ran), by a command or by the game itself.</summary>
    public static bool HasQuit { get; private set; }

    /// <summary>Echoes and runs one command; false on quit, or once the game has quit.</summary>
    public static bool Execute(string line)
    {
        Console.WriteLine("> " + line);
        // A null separator splits on any whitespace and empty entries are dropped, so a run of
        // spaces counts as one.
        var words = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return !HasQuit;
        // The argument keeps its inner spaces: "click Play Button" gives "Play Button".
        string arg = line.Trim().Substring(words[0].Length).Trim();
        try
        {
            switch (words[0])
            {
                case "wait":
                    // Seconds become frames at 60 a second: "wait 0.5" steps 30 times, stopping
                    // early once the game quits.
                    int frames = (int)Math.Round(float.Parse(words[1], Inv) * 60);
                    for (int i = 0; i < frames && !HasQuit; i++) World.Step();
                    break;
                case "click":
                    Click(arg);
                    break;
                case "touch":
                    InputHost.FingerDown(Point(words));
                    break;
                case "drag":
                    InputHost.FingerMove(Point(words));
                    break;
                case "release":
                    InputHost.FingerUp();
                    break;
                case "press":
                    InputHost.Press(arg);
                    break;
                case "load":
                    SceneManager.LoadScene(int.Parse(words[1], Inv));
                    break;
                case "show":
                    Show(arg);
                    break;
                case "quit":
                    return false;
                default:
                    Console.WriteLine("[host] unknown command " + words[0] + " (wait S, click NAME, touch X Y, drag X Y, release, press KEY, load N, show [TEXT], quit)");
                    break;
            }
        }
        catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is OverflowException)
        {
            // A missing argument, a bad number or an out-of-range integer only prints this line;
            // any other exception still propagates.
            Console.WriteLine("[host] cannot read: " + line);
        }
        // HasQuit is read after the command, so a command that makes the game quit also returns
        // false.
        return !HasQuit;
    }

    static Vector2 Point(string[] words) => new Vector2(float.Parse(words[1], Inv), float.Parse(words[2], Inv));

    /// <summary>Every active GameObject of the loaded scenes, in hierarchy order (roots as created, then children depth first).</summary>
    public static List<GameObject> All()
    {
        var list = new List<GameObject>();
        // Iterates a copy of World.Objects. The null check drops destroyed objects, and only roots
        // start a walk; children are reached through AddTree.
        foreach (var go in World.Objects.ToArray())
        {
            if (go != null && go.transform.parent == null) AddTree(go.transform, list);
        }
        return list;
    }

    static void AddTree(Transform t, List<GameObject> list)
    {
        // An inactive object cuts off its whole subtree, so children of a hidden object are never
        // listed, even when they are active themselves.
        if (!t.gameObject.activeSelf) return;
        list.Add(t.gameObject);
        for (int i = 0; i < t.childCount; i++) AddTree(t.GetChild(i), list);
    }

    /// <summary>The object's path of names from its root, joined by '/'.</summary>
    public static string PathOf(GameObject go)
    {
        var path = go.name;
        for (var t = go.transform.parent; t != null; t = t.parent) path = t.name + "/" + path;
        return path;
    }

    /// <summary>The first active object whose name is NAME or whose path ends with "/NAME" (and passes the filter), or null.</summary>
    public static GameObject Find(string name, Func<GameObject, bool> where = null)
    {
        // The suffix test lets a partial path match: "Menu/Play" finds "Canvas/Menu/Play", while
        // the slash keeps "MyPlay" from matching "Play". The first hit in hierarchy order wins.
        return All().FirstOrDefault(go => (go.name == name || PathOf(go).EndsWith("/" + name)) && (where == null || where(go)));
    }

    /// <summary>The button click a finger on NAME gives.</summary>
    static void Click(string name)
    {
        // Only objects with an enabled, interactable Button count, so a disabled button of the
        // same name earlier in the tree is passed over.
        var go = Find(name, g => g.GetComponents<Button>().Any(b => b.enabled && b.interactable));
        if (go == null)
        {
            Console.WriteLine("[host] no button " + name);
            return;
        }
        var button = go.GetComponents<Button>().First(b => b.enabled && b.interactable);
        // The onClick listeners are invoked directly through World.Guard, not through pointer
        // events.
        World.Guard(button.onClick.Invoke);
    }

    static void Show(string text)
    {
        foreach (var go in All())
        {
            var path = PathOf(go);
            // This is a plain substring test, so "show" with no text lists every active object.
            if (!path.Contains(text)) continue;
            var p = go.transform.position;
            var line = new StringBuilder($"{path} ({p.x.ToString("0.00", Inv)}, {p.y.ToString("0.00", Inv)})");
            foreach (var c in go.GetComponents<Component>()) Describe(c, line);
            Console.WriteLine(line);
        }
        Console.WriteLine($"scene {SceneManager.GetActiveScene().name} timeScale {Time.timeScale.ToString(Inv)}");
    }

    static void Describe(Component c, StringBuilder line)
    {
        switch (c)
        {
            case Text t:
                line.Append(t.enabled ? " text " : " text(off) ").Append(Quote(t.text));
                break;
            case TMP_Text t:
                line.Append(t.enabled ? " text " : " text(off) ").Append(Quote(t.text));
                break;
            case Image i:
                line.Append(" image ").Append(i.sprite == null ? "none" : i.sprite.name)
                    .Append(" fill ").Append(i.fillAmount.ToString("0.00", Inv)).Append(i.enabled ? " on" : " off");
                break;
            case RawImage i:
                line.Append(" image ").Append(i.texture == null ? "none" : i.texture.name).Append(i.enabled ? " on" : " off");
                break;
            case SpriteRenderer r:
                line.Append(" sprite ").Append(r.sprite == null ? "none" : r.sprite.name).Append(r.enabled ? "" : " off");
                break;
            // Audio sources are described only while playing with a last clip. Cases are tested in
            // order, and components that match none add nothing.
            case AudioSource a when a.isPlaying && a.lastPlayed != null:
                line.Append(" playing ").Append(a.lastPlayed.name).Append(a.mute ? " (muted)" : "");
                break;
            case VideoPlayer v when v.clip != null:
                line.Append(" video ").Append(v.clip.name).Append(" frame ").Append(v.frame).Append(v.isPlaying ? " playing" : "");
                break;
            case Button b:
                // This uses the same enabled-and-interactable test as Click, so "button" here
                // means Click can reach it.
                line.Append(b.enabled && b.interactable ? " button" : " button(off)");
                break;
        }
    }

    /// <summary>
    /// Null becomes an empty string, and newlines are escaped so each object stays on one output
    /// line.
    /// </summary>
    static string Quote(string s) => "\"" + (s ?? "").Replace("\n", "\\n") + "\"";
}
