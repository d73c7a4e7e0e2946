/*
 * Checks the items a run can grant: each ItemType's level progression against a table of expected
 * numbers, the throwers and every other item at full level, baby boxes, and the hug and rich
 * zombies. The level test opens the item menu by filling the kill bar and points the first button
 * at an item. After each choice it reads the item component's own primitive fields through Stats
 * and Level. Items maps each item to the component it spawns, and Tables holds the values expected
 * at levels 1 to 6. The other tests place enemies and pickups, then wait with Until for pools and
 * effects to appear.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

public class ItemTests : RunStateTest
{
    /// <summary>
    /// Maps each item to the one component type its first choice spawns. ShootSpeed, ShootDamage
    /// and ReloadSpeed have no entry, and Stats and Level read the guns or PlayerAttackItems for
    /// any type missing here.
    /// </summary>
    static readonly Dictionary<ItemType, Type> Items = new Dictionary<ItemType, Type>
    {
        [ItemType.Mine] = typeof(MineDropper), [ItemType.Bird] = typeof(Bird), [ItemType.Molotov] = typeof(MolotovDopper),
        [ItemType.HulaHoop] = typeof(HulaHoop), [ItemType.Spike] = typeof(SpikerThrower), [ItemType.Ball] = typeof(BallShooter),
        [ItemType.Drone] = typeof(Drone), [ItemType.LightningMaker] = typeof(LightningMaker), [ItemType.FireTrail] = typeof(FireTrail),
        [ItemType.Brucethrower] = typeof(BruceThrower), [ItemType.Devoted] = typeof(DevotedDropper),
        [ItemType.EnergyShield] = typeof(EnergyShield), [ItemType.Magnet] = typeof(Magnet),
    };

    // Each item's numbers at levels 1 to 6, as its level table sets them; the gun upgrades set both guns'.
    static readonly Dictionary<ItemType, string> Tables = new Dictionary<ItemType, string>
    {
        [ItemType.Mine] = "delay 3 2.5 2.5 2 1 0.9; mineCount 1 1 2 2 4 4",
        [ItemType.Bird] = "eggCount 1 2 2 3 3 1; damage 50 50 75 75 100 200; damageRange 1 1 1 1 1 2",
        [ItemType.Molotov] = "damageRadius 1.5 1.8 2.1 2.4 2.7 3",
        [ItemType.HulaHoop] = "radius 2 2.4 2.8 3.2 3.6 4",
        [ItemType.Spike] = "delay 2 1.8 1.8 1.5 1.2 1; count 1 1 2 2 3 3",
        [ItemType.Ball] = "delay 2.5 2 2 1.5 1.2 1; count 1 1 2 2 3 4",
        [ItemType.Drone] = "missileCount 1 2 3 4 5 6",
        [ItemType.LightningMaker] = "delay 4 3.5 3.5 3 2.5 2; count 1 1 2 2 3 3",
        [ItemType.FireTrail] = "count 5 8 12 15 20 22",
        [ItemType.Brucethrower] = "delay 2.5 2.2 2.2 1.8 1.5 1.2; count 1 1 2 2 3 3",
        [ItemType.Devoted] = "delay 6 5.5 5 4.5 4 3.5; affectDistance 4 4.25 4.5 4.75 5 5.75",
        [ItemType.EnergyShield] = "delay 10 10 10 10 10 15; duration 3 4 5 6 7 10",
        [ItemType.Magnet] = "increaseRate 0.25 0.5 0.75 1 1.5 2",
        [ItemType.ShootSpeed] = "shootInSecond0 4.4 4.8 5.2 5.6 6 8; shootInSecond1 3.3 3.6 3.9 4.2 4.5 6",
        [ItemType.ShootDamage] = "damage0 22 24 26 28 30 40; damage1 16.5 18 19.5 21 22.5 30",
        [ItemType.ReloadSpeed] = "reloadDelay0 1.35 1.2 1.05 0.9 0.75 0; reloadDelay1 1.35 1.2 1.05 0.9 0.75 0",
    };

    [Fact]
    public void ChoosingAnItemSpawnsItOnceAndLaterChoicesFollowItsLevelTableUpToSixButNoFurther()
    {
        StartRun();
        var items = Object.FindObjectOfType<PlayerAttackItems>();
        var guns = Object.FindObjectsOfType<Gun>();
        // Every ItemType gets seven choices. The seventh goes past level 6 and its stats must
        // equal the sixth's, so the maximum leaves every number unchanged.
        foreach (ItemType type in Enum.GetValues(typeof(ItemType)))
        {
            var levels = new List<Dictionary<string, string>>();
            for (int level = 1; level <= 7; level++)
            {
                // The kill that fills the bar opens the menu; the first button is set to this item.
                KillCounter.current.killCount = KillCounter.current.requiredKills - 1;
                KillCounter.current.AddKill();
                // SetButtonData overrides whatever item the menu put on the first button, so each
                // pass chooses exactly this type.
                Find("Item1").GetComponent<ButtomData>().SetButtonData(RunAssets.Get().Item(type));
                Run("click Item1");
                // Clicking the choice must close the menu with timeScale back at 1. The short wait
                // lets the choice take effect before Stats reads it.
                Assert.Equal(1, Time.timeScale);
                Run("wait 0.02");
                levels.Add(Stats(type, items, guns));
                // Only the first six levels are compared, so the seventh choice's level is left
                // unchecked.
                if (level <= 6) Assert.Equal(level, Level(type, items));
            }
            Assert.Equal(levels[5], levels[6]);
            // Each row is a field name followed by six values, such as "delay 3 2.5 2.5 2 1 0.9"
            // for Mine. row[0] keys into each level's stats, and row.Skip(1) must match levels 1
            // to 6 in order as the strings Stats produces.
            foreach (var row in Tables[type].Split("; ").Select(r => r.Split(' ')))
                Assert.Equal(row.Skip(1), levels.Take(6).Select(l => l[row[0]]));
            // After seven choices exactly one component of the item's type exists, so repeat
            // choices level the existing item rather than spawning another.
            if (Items.TryGetValue(type, out var item)) Assert.Single(Components(item));
        }
    }

    [Fact]
    public void ThrowersAtFullLevelTakeTheirProjectilesFromThePoolAndHitEnemiesInView()
    {
        StartRun();
        Quiet();
        // Out of the guns' 6-unit reach, inside the area the throwers aim at.
        var enemies = new[] { Enemy(new Vector2(5, 2)), Enemy(new Vector2(5, -2.5f)), Enemy(new Vector2(6, 0)) };
        var items = Object.FindObjectOfType<PlayerAttackItems>();
        // Six purchases take each thrower to level 6. The log must then say "Full leveled" exactly
        // four times, once per thrower.
        for (int i = 0; i < 6; i++)
        {
            items.Spike();
            items.BruceThrower();
            items.Ball();
            items.LightningMaker();
        }
        Assert.Equal(4, output.ToString().Split("Full leveled").Length - 1);
        // Records each pool's first projectile position at the moment it appears, polling for up
        // to 6 seconds until all four pools have one.
        var first = new Dictionary<string, Vector2>();
        var lists = new[] { "spikeList", "bruceList", "ballList", "lightningList" };
        Until(() =>
        {
            foreach (var list in lists.Where(l => !first.ContainsKey(l) && Pool(l).Count > 0)) first[list] = Pool(list)[0].transform.position;
            return first.Count == 4;
        }, 6);
        // Sorting the keys by their place in lists turns this into a check that all four pools
        // produced a projectile, whatever order they arrived in.
        Assert.Equal(lists, first.Keys.OrderBy(l => Array.IndexOf(lists, l)));
        Vector2 thrower = Find("Items").transform.position;
        // Spike, bruce and ball projectiles start within 0.01 of the Items object, while the
        // lightning starts on one of the enemies.
        Assert.All(lists.Take(3), l => Assert.True(Vector2.Distance(thrower, first[l]) < 0.01f, l));
        Assert.Contains(enemies, e => Vector2.Distance(e.transform.position, first["lightningList"]) < 0.01f);
        Run("wait 3");
        // Three seconds on, every enemy is below 150 health and each pool holds at least two
        // objects.
        Assert.All(enemies, e => Assert.True(e.health < 150));
        Assert.All(lists, l => Assert.True(Pool(l).Count >= 2, l));
        // A strike enabled away from the origin keeps its bolt at its own offset above the strike.
        var strike = Object.Instantiate(RunPrefabs.Get().Lightning, new Vector3(4, 2, 0), Quaternion.identity);
        Assert.Equal(new Vector3(0, 3, 0), strike.transform.Find("GFX").localPosition);
        // A bruce back in the pool keeps no spin; one in flight spins by a single tween.
        Assert.All(Pool("bruceList"), b => Assert.Equal(b.activeSelf ? 1 : 0, b.transform.DOKill()));
    }

    [Fact]
    public void ThrowersWaitWhileNoEnemyIsInView()
    {
        StartRun();
        Quiet();
        var items = Object.FindObjectOfType<PlayerAttackItems>();
        items.Spike();
        items.BruceThrower();
        items.Ball();
        items.LightningMaker();
        // The ball would index an empty list: nothing is taken while no enemy can be aimed at.
        Run("wait 6");
        // After six seconds with no enemy, the ball and lightning pools are still empty and any
        // spike or bruce is inactive.
        Assert.Empty(Pool("ballList"));
        Assert.Empty(Pool("lightningList"));
        Assert.All(Pool("spikeList").Concat(Pool("bruceList")), s => Assert.False(s.activeSelf));
        Enemy(new Vector2(5, 0));
        // One enemy in view at x 5 is enough for both the ball and lightning pools to fill within
        // 5 seconds.
        Assert.True(Until(() => Pool("ballList").Count > 0 && Pool("lightningList").Count > 0, 5));
    }

    [Fact]
    public void EveryOtherItemDoesItsWorkAtFullLevel()
    {
        StartRun();
        Quiet();
        var items = Object.FindObjectOfType<PlayerAttackItems>();
        // Below full level the dropper's mines come from the pool.
        items.Mine();
        Assert.True(Until(() => Pool("mineList").Count > 0, 3.1f));
        // This enemy, 3 right and 1 up of the player, must be slowed to half speed within 1.5
        // seconds.
        var near = Enemy((Vector2)Player.transform.position + new Vector2(3, 1));
        // The player's body, with no EnemyDeath, lies in the trigger of each fire dropped under it.
        Player.AddComponent<CircleCollider2D>().isTrigger = true;
        Enemy(new Vector2(5, 2));
        // Mine was already bought once, so each pass but the first buys it again, and all nine
        // items end at level 6 after six passes.
        for (int i = 0; i < 6; i++)
        {
            if (i > 0) items.Mine();
            items.Bird();
            items.Molotov();
            items.Hoop();
            items.Drone();
            items.FireTrail();
            items.DevotedDropper();
            items.EnergyShieldMaker();
            items.MagnetFunction();
            Run("wait 0.02");
        }
        // A coin the magnet reaches: its pickup radius of 1 grows by 2 at level 6, once on each reuse.
        Place(PooledObject.Coin, new Vector2(5, 3)).SetActive(false);
        // The expected 3 is the base radius 1 plus the Magnet's level-6 increaseRate of 2,
        // compared to three decimal places.
        Assert.Equal(3f, Place(PooledObject.Coin, new Vector2(5, 3)).GetComponent<Coin>().radius, 3);
        var shield = Object.FindObjectOfType<EnergyShield>().GetComponent<CircleCollider2D>();
        // The shield's collider is on once the items reach full level and must switch off again
        // within 4 seconds.
        Assert.True(shield.enabled);
        Assert.True(Until(() => near.GetComponent<EnemyMove>().speedIsHalf, 1.5f));
        Assert.True(Until(() => Pool("molotovList").Count > 0 && Pool("missileList").Count > 0, 3));
        // At full level each mine is a new MineFullLevel, dropped where the player is.
        Assert.True(Until(() => One<MineFullLevel>() != null, 3));
        Assert.True(Vector2.Distance(Player.transform.position, One<MineFullLevel>().transform.position) < 1.5f);
        // Only the mine dropped before full level stays in the pool; full-level mines are separate
        // objects.
        Assert.Single(Pool("mineList"));
        Assert.True(Until(() => !shield.enabled, 4));
        var fires = Object.FindObjectsOfType<FireTrailObject>();
        // 22 is FireTrail's level-6 count. Every fire sits under UniversalMove, and dropping them
        // onto the player's trigger logged no exception.
        Assert.Equal(22, fires.Length);
        Assert.All(fires, f => Assert.Equal("UniversalMove", f.transform.parent.name));
        Assert.DoesNotContain("[exception]", output.ToString());
        Assert.True(Until(() => Pool("devotedList").Count > 0, 4));
        Assert.True(Until(() => Pool("eggList").Count > 0, 4));
    }

    [Fact]
    public void BabyBoxesComeAreTakenAndTheBabiesRunBehindAndTakeAHitForThePlayer()
    {
        StartRun();
        // With the spawner's coroutines stopped, the baby box still arrives within 25 seconds, so
        // its arrival does not rely on them.
        spawner.StopAllCoroutines();
        var babies = Object.FindObjectOfType<Babies>();
        Assert.True(Until(() => Find("BabyBox(Clone)") != null, 25));
        // The player steers onto the box's line; here the box is moved onto the player's.
        var box = Find("BabyBox(Clone)").transform;
        // The box enters from the right, past x 8. Moving it to the player's height lets the
        // player take it, raising babyCount to 1 within 8 seconds.
        Assert.True(box.position.x > 8);
        box.position = new Vector2(box.position.x, Player.transform.position.y);
        Assert.True(Until(() => babies.babyCount == 1, 8));
        Run("wait 2");
        var baby = Find("Baby0").transform;
        // Two seconds later Baby0 trails the player, more than half a unit behind and within 2
        // units.
        Assert.True(baby.position.x < Player.transform.position.x - 0.5f && Vector2.Distance(baby.position, Player.transform.position) < 2f);

        Place(PooledObject.ThinZombie, Player.transform.position);
        // A thin zombie placed on the player costs the baby instead. The count drops to 0 and a
        // LostBaby appears, and 1.5 seconds later the player is still active with the game not
        // over.
        Assert.True(Until(() => babies.babyCount == 0, 1));
        Assert.NotNull(Find("LostBaby(Clone)"));
        Assert.Null(Find("Baby0"));
        Run("wait 1.5");
        Assert.True(Player.activeSelf);
        Assert.False(DeathEvent.current.gameIsOver);

        // The baby report, laid out at the origin, goes back there each time it shows.
        KeepAlive();
        var report = UIManager.current.babyReportImage.GetComponent<RectTransform>();
        report.anchoredPosition = Vector2.zero;
        report.gameObject.SetActive(true);
        Assert.True(Until(() => !report.gameObject.activeSelf, 4));
        report.gameObject.SetActive(true);
        Assert.Equal(Vector2.zero, report.anchoredPosition);
    }

    [Fact]
    public void ReachingAHugZombiePausesShowsARandomLootAndAppliesIt()
    {
        StartRun();
        Quiet();
        var seen = new HashSet<string>();
        EnemyDeath enemy = null;
        // Runs at most 40 rounds and stops once all six loot kinds have been seen. Each round adds
        // a coin and, if the last enemy is gone, a fresh one, so every loot has something to act
        // on.
        for (int i = 0; i < 40 && seen.Count < 6; i++)
        {
            if (enemy == null || !enemy.gameObject.activeSelf) enemy = Enemy(new Vector2(5, 2));
            var coin = Place(PooledObject.Coin, new Vector2(5, -3));
            Place(PooledObject.HugZombie, Player.transform.position);
            Run("wait 0.05");
            // Reaching the hug zombie stops time within 0.05 seconds and shows the loot. 3.2
            // seconds later time runs again and the box is gone.
            Assert.Equal(0, Time.timeScale);
            var loot = Find("LootBox/Loot").GetComponent<RawImage>().texture.name;
            seen.Add(loot);
            Run("wait 3.2");
            Assert.Equal(1, Time.timeScale);
            Assert.Null(Find("LootBox"));
            // Each loot is named by its texture and checked by its effect: the bomb removes the
            // enemy, the magnet takes the coin and the coin rain puts coins past x 8. Any other
            // name fails the test.
            switch (loot)
            {
                case "BombLoot": Assert.False(enemy.gameObject.activeSelf); break;
                case "MagnetLoot": Assert.False(coin.activeSelf); break;
                case "DoubleCoinLoot": Assert.True(wallet.doubleCoin); break;
                case "DoubleKillLoot": Assert.NotNull(Find("DoubleKill")); break;
                case "SlowDownLoot": Assert.Equal(0.5f, UniversalSpeed.current.uinversalEnemySpeed); break;
                case "CoinRainLoot": Assert.Contains(Object.FindObjectsOfType<Coin>(), c => c.transform.position.x > 8); break;
                default: throw new Xunit.Sdk.XunitException("unknown loot " + loot);
            }
        }
        Assert.Equal(6, seen.Count);
    }

    [Fact]
    public void ReachingARichZombiePaysTwentyCoinsOnce()
    {
        StartRun();
        Quiet();
        var rich = Place(PooledObject.RichZombie, Player.transform.position);
        Run("wait 0.1");
        // 20 coins arrive 0.1 seconds after the zombie reaches the player. The zombie is gone a
        // second later and the total is still 20, so the reward is paid once.
        Assert.Equal(20, wallet.coinStorage);
        Run("wait 1");
        Assert.False(rich.activeSelf);
        Assert.Equal(20, wallet.coinStorage);
    }

    /// <summary>
    /// Collects the component of the given type from every object Commands.All returns, skipping
    /// objects without one.
    /// </summary>
    static Component[] Components(Type type) => Commands.All().Select(g => g.GetComponent(type)).Where(c => c != null).ToArray();

    /// <summary>
    /// Gun upgrades keep their level on PlayerAttackItems. Other items read the level member of
    /// their single spawned component, and Single throws if there is none or more than one.
    /// </summary>
    static int Level(ItemType type, PlayerAttackItems items) => type switch
    {
        ItemType.ShootSpeed => items.gunSpeedLevel,
        ItemType.ShootDamage => items.gunDamageLevel,
        ItemType.ReloadSpeed => items.gunReloadSpeedLevel,
        _ => (int)Build.Get(Components(Items[type]).Single(), "level"),
    };

    // The item's own numbers (all but its level), or the guns' for the gun upgrades, rounded.
    static Dictionary<string, string> Stats(ItemType type, PlayerAttackItems items, Gun[] guns)
    {
        // Floats are rounded to four places before becoming text, so a stored 2.4f compares equal
        // to the table's "2.4".
        static string Round(object value) => value is float f ? Math.Round((double)f, 4).ToString() : value.ToString();
        // Gun upgrades read three numbers from every gun, keyed by the gun's index, such as
        // shootInSecond0 and shootInSecond1, so each table row covers one gun.
        if (!Items.TryGetValue(type, out var item))
            return guns.SelectMany((g, i) => new[] { ("shootInSecond" + i, g.shootInSecond), ("damage" + i, g.damage), ("reloadDelay" + i, g.reloadDelay) })
                .ToDictionary(s => s.Item1, s => Round(s.Item2));
        var c = Components(item).Single();
        // The throwers keep their numbers in their base class.
        var declaring = item.BaseType == typeof(ItemThrower) ? item.BaseType : item;
        // Keeps only primitive fields, public or not, declared on that type itself. This leaves
        // out inherited fields and non-primitive types such as Vector2, and level is dropped
        // because Level checks it.
        return declaring.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
            .Where(f => f.Name != "level" && f.FieldType.IsPrimitive).ToDictionary(f => f.Name, f => Round(f.GetValue(c)));
    }
}
