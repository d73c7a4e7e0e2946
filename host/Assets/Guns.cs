/*
 * Builds every gun as a GunData instance made in code, plus one bullet prefab per bullet type,
 * each read through Assets.Get under a string key. Feri and MiniFeri list their guns through the
 * private Gun factory. Gun fills the stats from its arguments and derives the sprite, sound and
 * animation names from the gun's name. All joins both lists, Feri's first. BulletPrefab makes a
 * root with a sprite, a trail child and a Bullet component wired to that trail and type.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Type = GunData.BulletType;

/// <summary>
/// The GunData assets of both characters (first of each is the default gun) and the bullet prefabs
/// the guns hand out through UniversalPool.
/// </summary>
public static class Guns
{
    /// <summary>Feri's guns, in shop order.</summary>
    public static List<GunData> Feri => Assets.Get("Guns.Feri", () => new List<GunData>
    {
        Gun("Colt", "FeriColt", Type.Normal, 20, 12, 1.5f, 4, 0, 0),
        Gun("Shotgun", "FeriShotgun", Type.Normal, 15, 6, 2f, 1.5f, 30, 15000, shotgun: true),
        Gun("DoubleUzi", "FeriDoubleUzi", Type.Normal, 10, 40, 2.5f, 8, 900, 25000, doubleGun: true),
        Gun("Bazooka", "FeriBazooka", Type.Explosive, 40, 4, 3f, 1, 1200, 35000),
        Gun("LazerGun", "FeriLazerGun", Type.Lazer, 30, 20, 2f, 5, 1500, 45000, animated: true),
    });

    /// <summary>Mini Feri's guns, in shop order.</summary>
    public static List<GunData> MiniFeri => Assets.Get("Guns.MiniFeri", () => new List<GunData>
    {
        Gun("Pistol", "MiniFeriPistol", Type.Normal, 15, 10, 1.5f, 3, 0, 0),
        Gun("Boomerang", "MiniFeriBoomerang", Type.Chaos, 25, 8, 2f, 2, 700, 20000),
        Gun("Bow", "MiniFeriBow", Type.Arrow, 35, 6, 2.5f, 1.5f, 1000, 30000),
    });

    /// <summary>Every gun of both characters.</summary>
    public static GunData[] All() => Feri.Concat(MiniFeri).ToArray();

    /// <summary>The bullet prefab a gun of this bullet type takes from the pool.</summary>
    public static GameObject BulletPrefab(Type type) => Assets.Get("Bullet." + type, () =>
    {
        // The key holds the type, so each bullet type gets its own prefab. Any type not named
        // here, Arrow included, falls to the "Arrow" sprite name.
        string name = type switch
        {
            Type.Normal => "Bullet",
            Type.Lazer => "LazerBullet",
            Type.Explosive => "ExplosiveBullet",
            Type.Chaos => "ChaosBullet",
            _ => "Arrow",
        };
        var prefab = World.NewPrefab(name);
        Build.SpriteOn(prefab, name, 0.3f, 0.15f);
        var trail = Build.Obj("Trail", prefab.transform).AddComponent<TrailRenderer>();
        trail.gameObject.AddComponent<CleanTrailRendererOnDisable>();
        Build.Add<Bullet>(prefab, ("trail", trail), ("bulletType", type));
        return prefab;
    });

    /// <summary>
    /// Arguments after the ids are damage, capacity, reload seconds, shots per second, coin price
    /// and toman price. For example, the Colt has 20 damage, 12 rounds, a 1.5 s reload and 4 shots
    /// a second, and costs nothing.
    /// </summary>
    static GunData Gun(string name, string id, Type bullet, float damage, float capacity, float reload, float perSecond,
        int coins, int toman, bool shotgun = false, bool doubleGun = false, bool animated = false)
    {
        var gun = ScriptableObject.CreateInstance<GunData>();
        gun.name = name;
        gun.ID = id;
        gun.bulletType = bullet;
        gun.Damage = damage;
        // Boss damage always starts equal to normal damage.
        gun.bossDamage = damage;
        gun.Capacity = capacity;
        gun.ReloadDuration = reload;
        gun.ShootInSecond = perSecond;
        gun.priceInCoin = coins;
        gun.priceInToman = toman;
        gun.isShotGun = shotgun;
        gun.doubleGun = doubleGun;
        // Sprite names follow the gun name, e.g. "Shotgun" and "ShotgunPreview".
        gun.GunSprite = Build.Sprite(name, 1.2f, 0.5f);
        gun.GunPreviewSprite = Build.Sprite(name + "Preview", 4f, 2f);
        gun.PrimaryBulletInstantiatePos = new Vector2(0.6f, 0.1f);
        // Only double guns get a second muzzle, 0.25 below the first; the others leave it at zero.
        gun.SecondaryBulletInstantiatePos = doubleGun ? new Vector2(0.6f, -0.15f) : Vector2.zero;
        gun.rightHandPos = new Vector3(40, -20, 0);
        gun.leftHandPos = new Vector2(-30, -25);
        gun.leftHandScale = Vector2.one;
        gun.shootSound = Build.Clip(name + "Shot", 0.3f);
        // Only double guns get their own reload clip, named like "DoubleUziReload".
        if (doubleGun) gun.customReloadSound = Build.Clip(name + "Reload", 1f);
        if (shotgun)
        {
            // A two-handed grip: the left hand reaches the pump.
            gun.LeftHandSprite = Build.Sprite("ShotgunLeftHand", 0.5f, 0.2f);
            gun.lefthandLenght = 1.2f;
            gun.grabPointPos = new Vector2(0.3f, -0.05f);
            gun.leftHandShopSprite = Build.Sprite("ShotgunLeftHandShop", 0.6f, 0.3f);
        }
        gun.hasAnimation = animated;
        if (animated)
        {
            // Animation names come from the gun name, so LazerGun plays "LazerGunFire" and
            // "LazerGunIdle".
            gun.FireAnimName = name + "Fire";
            gun.beforeFireAnimName = name + "Idle";
        }
        return gun;
    }
}
