using UnityEngine;

/// <summary>
/// Prefabs handed out by UniversalPool that more than one scene needs: the homing missile and the
/// explosion effect.
/// </summary>
public static class Effects
{
    /// <summary>The explosion effect: an animated sprite that turns itself off after a second.</summary>
    public static GameObject Explosion() => Assets.Get("Prefab.Explosion", () =>
    {
        var prefab = World.NewPrefab("Explosion");
        Build.SpriteOn(prefab, "Explosion", 1.5f, 1.5f);
        prefab.AddComponent<Animator>();
        Build.Add<AutoDisable>(prefab, ("disableWithTimer", true), ("disableDelay", 1f), ("disableParent", false));
        return prefab;
    });

    /// <summary>The homing missile: a body with its trace animation and a trail; it scrolls with the world after impact.</summary>
    public static GameObject Missile() => Assets.Get("Prefab.Missile", () =>
    {
        var prefab = World.NewPrefab("Missile");
        var body = Build.Obj("Body", prefab.transform);
        Build.SpriteOn(body, "Missile", 0.6f, 0.2f);
        body.AddComponent<Animator>();
        Build.Obj("Trail", prefab.transform).AddComponent<TrailRenderer>();
        Build.Add<StaticObjectMovmentAndDisable>(prefab);
        Build.Add<global::Missile>(prefab, ("trace", body));
        return prefab;
    });
}
