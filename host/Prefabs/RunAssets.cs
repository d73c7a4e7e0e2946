/*
 * Creates, in one constructor, the ScriptableObject data a run needs: enemy stats, levels with
 * their spawning scenery, one button entry per item type, star sprites and boss portraits, all
 * held in readonly fields. The static helpers Enemy, Level, Side, Ground, Line and Data each
 * create one instance and fill it from their arguments. Side, Ground and Line differ only in where
 * their scenery spawns and how often. Item looks an entry up by enum value.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The data assets of a run in their plainest working form: EnemyProperties per enemy type, every
/// LevelData with its GraphicalObjectData, the items' ItemsButtonData and ItemsStars, boss portraits.
/// </summary>
public class RunAssets
{
    /// <summary>The run's assets, made once per world.</summary>
    public static RunAssets Get() => Assets.Get("Run.Assets", () => new RunAssets());

    // health, follow speed, rush speed, game-over distance, coins
    public readonly EnemyProperties Thin = Enemy("Thin", 50, 1.2f, 2.5f, 0.6f, 1), Bird = Enemy("BirdZombie", 30, 2, 5, 0.6f, 1),
        Thug = Enemy("Thug", 150, 0.8f, 3, 0.8f, 3), Sheep = Enemy("Sheep", 60, 1.5f, 6, 0.6f, 1),
        Smoke = Enemy("Smoke", 40, 1.5f, 4, 0.6f, 1), Scooter = Enemy("Scooter", 40, 2.5f, 7, 0.6f, 2),
        Jell = Enemy("Jell", 1000, 1.5f, 0, 1, 2), Crowd = Enemy("CrowdZombie", 30, 0.5f, 0, 0.6f, 1),
        Scream = Enemy("ScreamBoss", 1000, 0, 0, 1, 100), Kid = Enemy("KidBoss", 1200, 0, 0, 1, 150),
        Gorilla = Enemy("GorillaBoss", 1500, 0, 0, 1, 200), Tricycle = Enemy("TricycleBoss", 1800, 0, 0, 1, 250),
        Foot = Enemy("FootBoss", 2000, 0, 0, 1, 300);

    /// <summary>
    /// These are assigned in the constructor; each level gets its name, a "&lt;name&gt;Background"
    /// sprite and the scenery entries it spawns.
    /// </summary>
    public readonly LevelData Street, Tutorial, Labratory, Desert, Military, Jungle, Mountain, Tunnel, TunnelWall;

    /// <summary>One ItemsButtonData per ItemType, in the enum's order.</summary>
    public readonly ItemsButtonData[] Items;

    public readonly ItemsStars Stars;

    /// <summary>Boss portraits in level order: scream, kid, gorilla, tricycle, foot.</summary>
    public readonly List<Sprite> Bosses = new List<Sprite>();

    RunAssets()
    {
        // Most levels spawn three kinds of scenery: a side piece along the top, a ground object
        // and a road line.
        Street = Level("Street", Side("Building", 3f, 3f), Ground("Trash"), Line("StreetLine"));
        Tutorial = Level("Tutorial", Side("TrainingWall", 3f, 2.5f), Ground("Cone"), Line("TutorialLine"));
        Labratory = Level("Labratory", Side("LabShelf", 2.5f, 3f), Ground("Flask"), Line("LabTiles"));
        Desert = Level("Desert", Side("Dune", 4f, 2f), Ground("Cactus"), Line("SandLine"));
        Military = Level("Military", Side("Tent", 3f, 2f), Ground("Sandbag"), Line("TrackLine"));
        Jungle = Level("Jungle", Side("JungleTree", 2f, 4f), Ground("Bush"), Line("Roots"));
        Mountain = Level("Mountain", Side("Pine", 2f, 4f), Ground("Stone"), Line("Snow"));
        // One wall entry serves both tunnel levels, so they share its GraphicalObjectData. Its
        // delay range is 1 to 1 instead of the default 2 to 4.
        var wall = Side("TunnelWall", 6f, 3f, 1f, 1f);
        Tunnel = Level("Tunnel", wall, Ground("TunnelLight"));
        TunnelWall = Level("JustTunnelWall", wall);

        // Enum.GetValues returns the values sorted, and Item indexes this array by (int)type. The
        // lookup therefore holds only while ItemType runs 0, 1, 2 … without gaps.
        var types = (ItemType[])System.Enum.GetValues(typeof(ItemType));
        Items = new ItemsButtonData[types.Length];
        for (int i = 0; i < types.Length; i++)
        {
            Items[i] = ScriptableObject.CreateInstance<ItemsButtonData>();
            Items[i].name = types[i] + "Data";
            Items[i].ItemType = types[i];
            // The icon sprite name and the info text both come from the enum name, as "<type>Icon"
            // and "<type>".
            Items[i].Image = Build.Sprite(types[i] + "Icon", 2f, 2f);
            Items[i].info = types[i].ToString();
        }

        Stars = ScriptableObject.CreateInstance<ItemsStars>();
        Stars.name = "Stars";
        // Star widths grow by 0.2 per level, from 1 to 2, at a fixed height of 0.4.
        Stars.level1 = Build.Sprite("Star1", 1f, 0.4f);
        Stars.level2 = Build.Sprite("Star2", 1.2f, 0.4f);
        Stars.level3 = Build.Sprite("Star3", 1.4f, 0.4f);
        Stars.level4 = Build.Sprite("Star4", 1.6f, 0.4f);
        Stars.level5 = Build.Sprite("Star5", 1.8f, 0.4f);
        Stars.level6 = Build.Sprite("Star6", 2f, 0.4f);

        // Portraits are added in this order, which matches the boss order stated on the field.
        foreach (var boss in new[] { "Scream", "Kid", "Gorilla", "Tricycle", "Foot" }) Bosses.Add(Build.Sprite(boss + "Portrait", 1.5f, 1.5f));
    }

    /// <summary>
    /// A value outside 0 to Items.Length − 1 throws IndexOutOfRangeException.
    /// </summary>
    public ItemsButtonData Item(ItemType type) => Items[(int)type];

    static EnemyProperties Enemy(string name, float health, float follow, float rush, float reach, int coins)
    {
        var p = ScriptableObject.CreateInstance<EnemyProperties>();
        p.name = name;
        p.health = health;
        p.followSpeed = follow;
        p.rushSpeed = rush;
        p.gameOverDistance = reach;
        p.coinValue = coins;
        return p;
    }

    static LevelData Level(string name, params GraphicalObjectAndSpawnDelay[] spawns)
    {
        var level = ScriptableObject.CreateInstance<LevelData>();
        level.name = name;
        level.graphicalObjectAndSpawnDelay = spawns;
        // Every level's background is 19.2 by 10.8.
        level.BKG = Build.Sprite(name + "Background", 19.2f, 10.8f);
        return level;
    }

    // Scenery along the top edge, a fixed height and sorting order.
    static GraphicalObjectAndSpawnDelay Side(string sprite, float w, float h, float min = 2f, float max = 4f)
    {
        var data = Data(sprite, w, h);
        data.staticPos = true;
        // Side scenery sits at y 3.8 with sorting order -300; road lines use y -4.5 and -400, so
        // lines sort below sides.
        data.staticYPos = 3.8f;
        data.staticLayerOrder = true;
        data.staticLayerNumber = -300;
        return new GraphicalObjectAndSpawnDelay { graphicalObjectData = data, delayMinMax = new Vector2(min, max) };
    }

    // Things lying on the ground at a random height, sorted by it.
    static GraphicalObjectAndSpawnDelay Ground(string sprite)
    {
        var data = Data(sprite, 0.8f, 0.8f);
        // Ground objects take a height between -3.5 and 2. They first appear after 1 second, then
        // every 1 to 3 seconds.
        data.spawnYMaxboundry = 2f;
        data.spawnYMinboundry = -3.5f;
        return new GraphicalObjectAndSpawnDelay { graphicalObjectData = data, delayMinMax = new Vector2(1f, 3f), firstInstantiateDelay = 1f };
    }

    // Road marks at the bottom edge, one after another at a fixed delay.
    static GraphicalObjectAndSpawnDelay Line(string sprite)
    {
        var data = Data(sprite, 3f, 0.3f);
        data.staticPos = true;
        data.staticYPos = -4.5f;
        data.staticLayerOrder = true;
        data.staticLayerNumber = -400;
        // Lines use a fixed 3-second delay rather than a range.
        return new GraphicalObjectAndSpawnDelay { graphicalObjectData = data, fixedDelay = true, fixedDelayValue = 3f };
    }

    static GraphicalObjectData Data(string sprite, float w, float h)
    {
        var data = ScriptableObject.CreateInstance<GraphicalObjectData>();
        data.name = sprite;
        // Each object has one sprite, with a y offset of half its height downward: -1.5 for a
        // 3-high building.
        data.spriteAndLayerYOffset = new[] { new SpriteAndYOffset { sprite = Build.Sprite(sprite, w, h), yOffset = -h / 2 } };
        return data;
    }
}
