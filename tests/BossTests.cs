/*
 * Plays runs through the boss waves and the checkpoint offer, waiting with Until for up to a given
 * number of seconds and asserting on scene objects, sprites, texts, the wallet and the spawner. To
 * reach a case quickly, the tests set state directly: the spawner level, the wallet's coins, boss
 * damage, or spawner coroutines started by name. The boss tests follow each boss from its report
 * panel to its health bar, attack, death and next background. The checkpoint tests buy one, leave,
 * restart and check where the next run starts.
 */
using System;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

public class BossTests : RunStateTest
{
    [Fact]
    public void EverySecondWaveABossComesWithItsWarningAndBarAndItsDeathLeadsThroughTheTunnelToTheNextLevel()
    {
        StartRun();
        KeepAlive();
        var babies = Object.FindObjectOfType<Babies>();
        // Waits up to 200 s; the next check confirms the first boss came only after 120 s of play.
        Assert.True(Until(() => Object.FindObjectOfType<BossOne>() != null, 200));
        Assert.True(Time.time > 120);
        Assert.Equal(GameState.BossTime, GameFlow.current.currentState);
        Assert.Equal("ScreamPortrait", Sprite("BossReport/Panel/Boss"));
        // The report panel shows the portrait first, and 0.05 s later the health bar shows the
        // same one.
        Run("wait 0.05");
        Assert.Equal("ScreamPortrait", Sprite("BossHealthBar/BossImage"));
        Assert.True(Until(() => Find("ZombieCrowd(Clone)") != null, 4));
        Assert.Null(Find("BossReport/Panel"));

        var boss = Object.FindObjectOfType<BossDeath>();
        var bar = Find("BossHealthBar/Bar").GetComponent<UnityEngine.UI.Image>();
        float fill = bar.fillAmount;
        // 100 damage must lower the fill by 0.1, compared to 3 decimals (for example 1 to 0.9), so
        // a full bar stands for 1000 health if the fill is linear.
        boss.TakeDamage(100);
        Assert.Equal(fill - 0.1f, bar.fillAmount, 3);
        // Two babies now make the later baby count at least 2.
        babies.AddBaby();
        babies.AddBaby();
        int coins = wallet.coinStorage;
        // Half a point left kills; a hit after it pays and moves the level no more.
        boss.TakeDamage(boss.health - 0.5f);
        boss.TakeDamage(10);
        Assert.Equal(coins + Doubled(100), wallet.coinStorage);
        Assert.Null(Find("BossHealthBar"));
        Assert.Equal(2, spawner.level);

        var move = Player.GetComponent<Move>();
        // The level change shows the tunnel background with Move off, then the desert one.
        Assert.True(Until(() => Background() == "TunnelBackground", 8));
        Assert.Equal(GameState.LevelTransition, GameFlow.current.currentState);
        Assert.False(move.enabled);
        Assert.True(Until(() => Background() == "DesertBackground", 8));
        Assert.True(Until(() => Find("BabyReport") != null, 2));
        int count = babies.babyCount;
        Assert.True(count >= 2);
        Assert.Equal(count.ToString(), Text("BabyReport/Count"));
        coins = wallet.coinStorage;
        // Babies are cashed in at 50 coins each until none remain: 3 babies pay 150, or 300 while
        // double coin lasts.
        Assert.True(Until(() => babies.babyCount == 0, 2));
        Assert.Equal(coins + Doubled(count * 50), wallet.coinStorage);
        // 100 for the boss plus 2 × 50 for the babies makes 200 even without doubling, which is
        // the level 2 checkpoint price, so the CheckPoint offer must be up.
        Assert.True(wallet.coinStorage >= 200);
        Assert.NotNull(Find("CheckPoint"));
        Assert.True(Until(() => move.enabled, 3));
        Assert.True(Until(() => GameFlow.current.currentState == GameState.EnemyAttacking, 2));
    }

    [Fact]
    public void EachLaterBossAttacksItsWayAndTheFifthLeadsBackToTheStreet()
    {
        StartRun();
        KeepAlive();
        Quiet();
        // From level 2, the first SpawnBoss brings the Kid boss, and each death moves one level
        // on.
        spawner.level = 2;
        Func<Vector2> at = () => Object.FindObjectOfType<BossDeath>().transform.position;
        var bosses = new (string portrait, Func<bool> attack, string next)[]
        {
            ("KidPortrait", () => Find("SpitFallGroup(Clone)") != null, "MilitaryBackground"),
            ("GorillaPortrait", () => Vector2.Distance(at(), Player.transform.position) < 1f, "JungleBackground"),
            // The rope catches the player and pulls it to the tricycle.
            ("TricyclePortrait", () => Vector2.Distance(at(), Player.transform.position) < 1f, "MountainBackground"),
            ("FootPortrait", () => Vector2.Distance(at(), Player.transform.position + new Vector3(1, -1)) < 0.1f, "StreetBackground"),
        };
        foreach (var (portrait, attack, next) in bosses)
        {
            // What NewWave does on every second wave, here while a Gerd line or a dive rain runs.
            spawner.StopCoroutine("NewWave");
            spawner.StartCoroutine(portrait == "KidPortrait" ? "SpawnGerdZombie" : "DiveZombieRain");
            spawner.StartCoroutine("SpawnBoss");
            // The portrait is the failure message, naming the boss that did not appear within 30
            // s.
            Assert.True(Until(() => Object.FindObjectOfType<BossDeath>() != null, 30), portrait);
            Assert.Equal(portrait, Sprite("BossReport/Panel/Boss"));
            Run("wait 0.05");
            Assert.Equal(portrait, Sprite("BossHealthBar/BossImage"));
            Assert.True(Until(attack, 12), portrait);
            if (portrait == "KidPortrait")
            {
                // The first spit group, taken again once its spits are gone: the gap's spit stays off and still.
                var group = Find("SpitFallGroup(Clone)");
                // Up to 40 s for the group to switch off, then up to 10 s for it to be taken up
                // again.
                Assert.True(Until(() => !group.activeSelf, 40) && Until(() => group.activeSelf, 10));
                var gap = ((GameObject)Build.Get(group.GetComponent<SpitFallGroup>(), "selected")).transform.Find("Spit");
                Vector3 still = gap.position;
                // Passes only if that spit does not move at all during the 9 s.
                Assert.False(Until(() => gap.position != still, 9));
            }
            var boss = Object.FindObjectOfType<BossDeath>();
            // Damage equal to the remaining health kills the boss in one hit.
            boss.TakeDamage(boss.health);
            Assert.True(Until(() => Background() == next, 15), next);
            Assert.True(Until(() => GameFlow.current.currentState == GameState.EnemyAttacking, 6));
        }
        // The four deaths take the level from 2 to 3, 4 and 5, and then back to 1.
        Assert.Equal(1, spawner.level);
        // Their end restarted no regular spawning in a boss wave.
        Assert.Empty(Pool("thinZombieList"));
    }

    [Fact]
    public void TheCheckpointIsOfferedWhenAffordableSavesLevelAndSpeedAndIsClearedOnceUsed()
    {
        StartRunFromMenu();
        // With the 0.1 s the start waits, the 3 s the player takes to run in.
        Run("wait 2.9");
        var suggest = CheckPointSuggest.current;
        var run = Object.FindObjectOfType<PlayerWallet>();
        // As after the first boss: level 2, where a checkpoint costs 200.
        Object.FindObjectOfType<EnemySpawner>().level = 2;
        // 250 coins against the 200 price leave 50 once the checkpoint is bought.
        run.AddCoin(250);
        suggest.GiveSuggest();
        Assert.Contains("200", Text("CheckPoint/Price"));
        float speed = UniversalSpeed.current.speed;
        Run("click CheckPoint");
        Assert.Equal(50, run.coinStorage);
        Assert.True(PlayerData.current.hasCheckPoint && !PlayerData.current.checkPointUsed);
        Assert.NotNull(Find("CheckPointIcon"));
        Assert.Null(Find("CheckPoint"));
        Run("click Pause", "click PauseMenu/Menu", "wait 0.1");

        Restart(1);
        Assert.Equal(50, PlayerData.current.coins);
        Run("click Play", "wait 2");
        // The checkpoint run resumes at level 2, at the speed saved at purchase or up to 0.05
        // above it.
        Assert.Equal(2, Object.FindObjectOfType<EnemySpawner>().level);
        Assert.InRange(UniversalSpeed.current.speed, speed, speed + 0.05f);
        Assert.Equal("DesertBackground", Background());
        Assert.True(PlayerData.current.checkPointUsed);
        // A used checkpoint is not offered again, even with 1000 coins.
        Object.FindObjectOfType<PlayerWallet>().AddCoin(1000);
        CheckPointSuggest.current.GiveSuggest();
        Assert.Null(Find("CheckPoint"));
        Run("click Pause", "click PauseMenu/Menu", "wait 0.1");
        // Leaving a run in which the checkpoint was used clears it, so the next run starts at
        // level 1.
        Assert.False(PlayerData.current.hasCheckPoint);

        Restart(1);
        Assert.False(PlayerData.current.hasCheckPoint);
        Run("click Play", "wait 0.1");
        Assert.Equal(1, Object.FindObjectOfType<EnemySpawner>().level);
    }

    [Fact]
    public void TheCheckpointCostsMoreEachLevelAndIsOfferedAndChargedOnlyWhenTheRunsCoinsCoverIt()
    {
        StartRunFromMenu();
        Quiet();
        int[] costs = { 1500, 200, 400, 650, 1000, 1500 };
        for (int level = 1; level <= costs.Length; level++)
        {
            spawner.level = level;
            // One coin short gives no offer: at level 2, 199 coins show nothing, 200 do, and
            // buying leaves 0.
            wallet.coinStorage = costs[level - 1] - 1;
            CheckPointSuggest.current.GiveSuggest();
            Assert.Null(Find("CheckPoint"));
            wallet.coinStorage++;
            CheckPointSuggest.current.GiveSuggest();
            Run("click CheckPoint");
            Assert.Equal(0, wallet.coinStorage);
            Assert.Null(Find("CheckPoint"));
        }
    }

    // What the wallet adds: twice the value while a hug zombie's double coin lasts.
    int Doubled(int coins) => wallet.doubleCoin ? 2 * coins : coins;

    /// <summary>
    /// The name of the current background sprite, such as TunnelBackground during a level change.
    /// </summary>
    static string Background() => Find("Background").GetComponent<SpriteRenderer>().sprite.name;
}
