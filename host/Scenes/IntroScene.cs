using UnityEngine;
using UnityEngine.Video;

/// <summary>
/// Scene 0, Intro: the intro video, after which GameVideoManager loads the main menu.
/// </summary>
public static class IntroScene
{
    public static void Build()
    {
        Shared.MainCamera();
        var video = global::Build.Obj("IntroVideo");
        global::Build.Add<VideoPlayer>(video, ("clip", VideoClip.Create("Intro", 3)), ("playOnAwake", true));
        video.AddComponent<GameVideoManager>();
    }
}
