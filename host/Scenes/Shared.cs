using RTLTMPro;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// Objects more than one scene holds (audio, camera) and the small UI pieces the canvases are made of.
/// </summary>
public static class Shared
{
    /// <summary>The one music every scene's PlayAAudioClip plays: the persistent AudioManager keeps one track going across scenes.</summary>
    public const string Music = "Music";

    // Every sound name src/ plays, with its length in seconds; looping ones are stopped by name.
    static readonly (string name, float seconds, bool loop)[] SoundList =
    {
        (Music, 90f, true), ("Treadmill", 2f, true), ("Buy", 1f, false),
        ("Coin", 0.3f, false), ("Count", 0.5f, false), ("Revive", 1.5f, false), ("Reload", 0.8f, false),
        ("Alert", 1.5f, false), ("Scream", 2f, false), ("FootBoss", 1.5f, false), ("Gorilla", 2f, true),
        ("Tricycle", 2f, true), ("Spit", 0.5f, false), ("Jell", 1f, true), ("Gerd", 1f, false),
        ("DiveCrash", 1f, false), ("DiveSoot", 1f, false), ("Fire", 1.5f, false), ("Molotov", 0.6f, false),
        ("Explosion", 1f, false), ("MineDrop", 0.4f, false), ("Missile", 0.8f, false), ("Drone", 1.5f, false),
        ("Lightning", 0.7f, false), ("EnergyShield", 1f, false), ("Bird", 1f, false), ("Ball", 0.4f, false),
        ("BabyBox", 0.6f, false), ("Bomb", 1.2f, false), ("Zombie1", 1f, false), ("Zombie2", 1f, false),
        ("Zombie3", 1f, false), ("Zombie4", 1f, false), ("Zombie5", 1f, false), ("Zombie6", 1f, false),
    };

    /// <summary>The AudioManager object with a Sound for every name the game plays.</summary>
    public static GameObject AudioManager()
    {
        var go = Build.Obj("AudioManager");
        var sounds = new Sound[SoundList.Length];
        for (int i = 0; i < sounds.Length; i++)
        {
            var (name, seconds, loop) = SoundList[i];
            sounds[i] = new Sound { name = name, clip = Build.Clip(name, seconds), loop = loop, playOnAwake = false };
        }
        Build.Add<AudioManager>(go, ("sounds", sounds), ("audioMixerGroup", new AudioMixerGroup("Master")));
        return go;
    }

    /// <summary>The main camera, tagged MainCamera.</summary>
    public static Camera MainCamera()
    {
        var go = Build.Obj("Main Camera", null, new Vector3(0, 0, -10));
        go.tag = "MainCamera";
        return go.AddComponent<Camera>();
    }

    /// <summary>A screen-space canvas root.</summary>
    public static GameObject Canvas(string name)
    {
        var go = Build.Obj(name);
        go.AddComponent<RectTransform>();
        go.AddComponent<Canvas>();
        return go;
    }

    /// <summary>A UI object: a RectTransform at a local position.</summary>
    public static GameObject Ui(string name, Transform parent, float x = 0, float y = 0, bool active = true)
    {
        var go = Build.Obj(name, parent, new Vector3(x, y, 0), active);
        go.AddComponent<RectTransform>();
        return go;
    }

    /// <summary>A UI image of a placeholder sprite.</summary>
    public static Image Image(string name, Transform parent, Sprite sprite, float x = 0, float y = 0, bool filled = false)
    {
        var image = Build.Add<Image>(Ui(name, parent, x, y), ("sprite", sprite));
        if (filled) image.type = UnityEngine.UI.Image.Type.Filled;
        return image;
    }

    /// <summary>A UI text (TextMesh Pro, right-to-left capable).</summary>
    public static RTLTextMeshPro Label(string name, Transform parent, string text, float x = 0, float y = 0)
    {
        var label = Ui(name, parent, x, y).AddComponent<RTLTextMeshPro>();
        label.text = text;
        return label;
    }

    /// <summary>A button with an image and a caption, its onClick wired as the inspector would.</summary>
    public static Button Button(string name, Transform parent, UnityAction onClick, float x = 0, float y = 0, string caption = null)
    {
        var go = Ui(name, parent, x, y);
        go.AddComponent<Image>().sprite = Build.Sprite(name + "Button", 2.4f, 0.8f);
        var button = go.AddComponent<Button>();
        if (onClick != null) button.onClick.AddListener(onClick);
        Label("Caption", go.transform, caption ?? name);
        return button;
    }
}
