/*
 * Plays the run scene through scripted input and checks movement, jumping, shooting, enemies,
 * coins, waves and upgrades. Each test starts a run with StartRunFromMenu, then advances the game
 * with Run commands such as "wait", "touch", "drag", "press" and "click", reading state between
 * steps. Private fields are read through Build.Get. Enemies, coins and zombies come from the
 * object pools through Place, mostly at offsets from the player through the Thin helper. Most
 * tests first wait 4.5 s so the player has finished entering, and later assertions depend on the
 * game time that earlier Run calls advanced.
 */
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>
/// StartRunFromMenu, Player, Run, Find, One and the spawner field are inherited, since none is
/// declared here.
/// </summary>
public class RunTests : RunStateTest
{
    [Fact]
    public void PlayerEntersMovesByTheLeftStickWhileTheWorldScrollsSpeedsUpAndCountsTimeAndDistance()
    {
        StartRunFromMenu();
        var player = Player.transform;
        // The buildings are read from the spawner's private pool so the first one can be followed
        // as the world scrolls.
        var scenery = (List<GameObject>)Build.Get(One<EnvironmentSpawner>(), "GraphicalObjectPool");
        var first = scenery[0];
        float firstX = first.transform.position.x;
        // Before the entry the player stands left of x = -10. After 4.5 s it must be past -5,
        // while the first building has moved more than 8 units left.
        Assert.True(player.position.x < -10);
        Run("wait 4.5");
        var entered = player.position;
        Assert.True(entered.x > -5);
        Assert.True(first.transform.position.x < firstX - 8);

        // Up and to the right: out of the gerd line's reach at the top of the street.
        Run("touch 300 400");
        Assert.NotNull(Find("FloatingJoyStick"));
        // The stick follows the drag for 3 s, and the joystick exists only between touch and
        // release.
        Run("drag 400 500", "wait 3", "release", "wait 0.1");
        Assert.Null(Find("FloatingJoyStick"));
        Assert.True(player.position.x > entered.x + 3);
        Assert.True(player.position.y > entered.y + 3);
        var moved = player.position;
        Run("wait 7");
        // With the stick released, the player holds still for 7 s even though the world keeps
        // scrolling.
        Assert.Equal(moved, player.position);

        // Elapsed time is checked to one decimal place. The waits above add up to 14.6 s, so the
        // rest comes from the start of the run.
        Assert.Equal(14.7f, TimerAndDistance.currnet.elapsedTime, 1);
        Assert.InRange(TimerAndDistance.currnet.elapsedDistance, 70, 73);
        Assert.Contains("Timer : 14.", Run("show Timer/Text"));
        Assert.InRange(UniversalSpeed.current.speed, 2.14f, 2.15f);
        // The ground is checked through its material's texture offset, which must have advanced
        // past 0.5.
        Assert.True(Find("Ground").GetComponent<MeshRenderer>().material.mainTextureOffset.x > 0.5f);
        // The first building left the screen on the left and came back in on the right.
        Assert.True(first.activeSelf && first.transform.position.x > 10);
    }

    [Fact]
    public void OnlyALeftHalfTouchMovesAtMostAtFullStickBackwardFasterAndInsideTheBoundary()
    {
        StartRunFromMenu();
        Run("wait 4.5");
        var player = Player.transform;
        var start = player.position;
        // A touch at x = 1500 lies in the right half of the screen, so dragging it must neither
        // move the player nor show a joystick.
        Run("touch 1500 500", "drag 1700 500", "wait 0.5");
        Assert.Equal(start, player.position);
        Assert.Null(Find("FloatingJoyStick"));

        // A drag 1000 px right of the touch counts as a full stick, so in 0.5 s the player covers
        // half of moveSpeed.
        Run("release", "touch 300 500", "drag 1300 500", "wait 0.5");
        float forward = player.position.x - start.x;
        Assert.Equal(0.5f * Player.GetComponent<Move>().moveSpeed, forward, 1);
        Run("drag 0 500", "wait 0.5");
        // Worked numbers: if the forward step is 1, the player stands at start + 1 and must end at
        // start - 0.8. Half a second backward therefore covers 1.8, which makes backward 1.8 times
        // the forward speed.
        Assert.Equal(start.x - 0.8f * forward, player.position.x, 1);

        // After 2.5 s held left and toward higher screen y, the player must sit at the boundary's
        // minimum x and maximum y, within 0.05.
        Run("drag 0 800", "wait 2.5");
        var area = ((SpriteRenderer)Build.Get(Boundary.current, "standardRendererBoundry")).bounds;
        // The boundary clamps each frame, before that frame's step.
        Assert.Equal(area.min.x, player.position.x, 0.05f);
        Assert.Equal(area.max.y, player.position.y, 0.05f);
    }

    [Fact]
    public void SpaceJumpsOnceAndLandsAndJumpsFreeThePlayerFromJellyAndFromTheRope()
    {
        StartRunFromMenu();
        Run("wait 4.5");
        var player = Player.transform;
        var stuck = Player.GetComponent<PlayerStuck>();
        var ground = player.position;
        float top = ground.y;
        // One space starts the jump, and sampling every 0.02 s records the peak.
        Run("press space");
        for (int i = 0; i < 40; i++)
        {
            // At the eleventh step a second press in mid-air must not start another jump, and z
            // reads 1 while airborne.
            Run(i == 10 ? "press space" : "wait 0.02");
            top = Mathf.Max(top, player.position.y);
            if (i == 10) Assert.Equal(1f, player.position.z);
        }
        // The peak must lie 2 to 2.2 above the ground. After the 0.8 s of steps, the player is
        // back exactly where it jumped from.
        Assert.InRange(top, ground.y + 2, ground.y + 2.2f);
        Assert.Equal(ground, player.position);

        // A jelly zombie placed 2 units to the right reaches and holds the player within 1.5 s.
        var jell = Place(PooledObject.JellZombie, ground + new Vector3(2, 0, 0));
        Run("wait 1.5");
        Assert.True(stuck.stucked);
        // Slowed by the hoop as it holds, so the jump frees the player inside the two seconds of the slow.
        jell.GetComponent<JellZombie>().HalfTheSpeed();
        // While held, the jump height drops to 1 and every gun on the player is off. Both return
        // (height 2) on release.
        Assert.Equal(1f, Player.GetComponent<Jump>().jumpHeight);
        Assert.All(Player.GetComponentsInChildren<Gun>(), g => Assert.False(g.enabled));
        // Four presses, 0.1 s apart, leave the player held, and the fifth frees it.
        Press(4);
        Assert.True(stuck.stucked);
        Press(1);
        Assert.False(stuck.stucked);
        Assert.Equal(2f, Player.GetComponent<Jump>().jumpHeight);
        Assert.All(Player.GetComponentsInChildren<Gun>(), g => Assert.True(g.enabled));
        Run("wait 1");
        Assert.False(jell.activeSelf);
        // Its next use from the pool starts at full speed and can be slowed again.
        Assert.Same(jell, Place(PooledObject.JellZombie, ground + new Vector3(0, 8, 0)));
        Assert.False(jell.GetComponent<JellZombie>().speedIsHalf);

        // The tricycle's rope catches the player within 3 s and switches Move off.
        Object.Instantiate(RunPrefabs.Get().Tricycle);
        Run("wait 3");
        Assert.True(stuck.stucked);
        Assert.False(Player.GetComponent<Move>().enabled);
        float speed = Player.GetComponent<Move>().moveSpeed;
        // Nine presses keep the player caught, and the tenth frees it.
        Press(9);
        Assert.True(stuck.stucked);
        Run("press space");
        Assert.False(stuck.stucked);
        // The release gives back the speed held when the rope caught, not the jelly's older one.
        Assert.Equal(speed, Player.GetComponent<Move>().moveSpeed);
        Run("wait 0.1");
        // Move comes back on within 0.1 s of the release.
        Assert.True(Player.GetComponent<Move>().enabled);
        // The reused jell, still on its way, is not killed by the rope's release.
        Assert.Equal("Follow", Build.Get(jell.GetComponent<JellZombie>(), "currentState").ToString());
    }

    [Fact]
    public void BothGunsAimAndFireAtTheClosestEnemyOnTheirSideAndCountTheirBullets()
    {
        StartRunFromMenu();
        Run("wait 4.5");
        // A damage upgrade: the Colt's 20 and the Pistol's 15 rise by a tenth.
        One<PlayerAttackItems>().ShootDamage();
        // Two enemies stand on the right, at (4, 0.5) and the farther (5.5, 3), and one at (-4,
        // 0.5) on the left. The targeter must pick the nearer right one.
        var right = Thin(4, 0.5f);
        Thin(5.5f, 3);
        var left = Thin(-4, 0.5f);
        Run("wait 0.4");
        Assert.Same(right, Targeter.current.rightSideClosestEnemy);
        Assert.Same(left, Targeter.current.leftSideClosestEnemy);
        // Each gun's private hand object carries its aim, and Turn wraps the angle difference so
        // that 358 degrees counts as -2.
        var feri = (GameObject)Build.Get(Player.GetComponent<Gun>(), "gunHand");
        var mini = (GameObject)Build.Get(Find("MiniFeri").GetComponent<Gun>(), "gunHand");
        Assert.InRange(Turn(feri.transform.eulerAngles.z - Angle(Player, right)), -3, 3);
        Assert.InRange(Turn(mini.transform.eulerAngles.z - 180 - Angle(Find("MiniFeri"), left)), -3, 3);
        Assert.True(Until(() => right.health < 50, 1));
        // Worked numbers: 50 - 22 = 28 for the upgraded Colt and 50 - 16.5 = 33.5 for the upgraded
        // Pistol. So each side's first hit came from that side's gun.
        Assert.Equal(28, right.health);
        Assert.True(Until(() => left.health < 50, 1));
        Assert.Equal(33.5f, left.health);

        Run("wait 1.2");
        Assert.True(right.health < 50 && left.health < 50);
        // shootedBullets is stored as a float. After these waits, 3 to 11 shots have gone, and the
        // label shows what is left of 12.
        var shot = (float)Build.Get(Player.GetComponent<Gun>(), "shootedBullets");
        Assert.InRange(shot, 3, 11);
        Assert.Equal((12 - shot).ToString(), Text("FeriBullets"));
        // Both guns fire Normal bullets from one pool; a later Colt hit still costs the Colt's 22.
        var next = Enemy((Vector2)Player.transform.position + new Vector2(4, 0.5f));
        float full = next.health;
        Assert.True(Until(() => next.health < full, 2));
        Assert.Equal(full - 22, next.health);
    }

    [Fact]
    public void ExplosionsHurtNeighboursChaosBulletsComeBackAndAnEmptyMagazineReloads()
    {
        // The run starts with the fourth Feri gun and the second MiniFeri gun, and the Feri one is
        // treated as the bazooka below.
        StartRunFromMenu(feri: Guns.Feri[3], miniFeri: Guns.MiniFeri[1]);
        Run("wait 4.5");
        var bazooka = Player.GetComponent<Gun>();
        // One target stands straight ahead, a neighbour 0.6 and 0.5 away from it, a far one 3
        // below, and one on the MiniFeri side.
        var hit = Thin(5, 0);
        var near = Thin(5.6f, 0.5f);
        var far = Thin(5, -3);
        var left = Thin(-4, 1);
        Run("wait 0.7");
        // One bazooka shot has killed both the hit target and its neighbour, while the far one
        // keeps its full 50.
        Assert.Equal(1f, Build.Get(bazooka, "shootedBullets"));
        Assert.True(hit.health < 1 && near.health < 1);
        Assert.Equal(50, far.health);
        Assert.Equal(25, left.health);
        // Exactly one Chaos bullet must exist, and over 0.2 s it must come more than 1 unit nearer
        // the player.
        var boomerang = Object.FindObjectsOfType<Bullet>().Single(b => b.bulletType == GunData.BulletType.Chaos).transform;
        float away = Vector2.Distance(boomerang.position, Player.transform.position);
        Run("wait 0.2");
        Assert.True(Vector2.Distance(boomerang.position, Player.transform.position) < away - 1);

        // Once two more targets have been placed in front, the magazine reads 0 and the reload bar
        // shows. Three seconds later the bar is gone and the count is refilled to 4.
        Run("wait 0.8");
        Assert.True(far.health < 1);
        Thin(5, 1);
        Run("wait 1");
        Thin(5, 1);
        Run("wait 1");
        var bar = (ReloadBar)Build.Get(bazooka, "reloadBar");
        Assert.True(bar.gameObject.activeSelf);
        Assert.Equal("0", Text("FeriBullets"));
        Run("wait 3");
        Assert.False(bar.gameObject.activeSelf);
        Assert.Equal("4", Text("FeriBullets"));
    }

    [Fact]
    public void EnemiesComeFromTheEdgesRushOrFollowDieWithACoinAndATouchKillsThePlayer()
    {
        StartRunFromMenu();
        Run("wait 4.5");
        Assert.Equal(GameState.EnemyAttacking, GameFlow.current.currentState);
        // Polls for up to 300 steps of 0.02 s (6 s) until the spawner's first enemy appears.
        for (int i = 0; i < 300 && One<EnemyMove>() == null; i++) Run("wait 0.02");
        // The spawn points are the positions of the spawner's transforms, its own included, and
        // the first enemy must stand exactly on one.
        var edges = One<EnemySpawner>().GetComponentsInChildren<Transform>().Select(t => (Vector2)t.position).ToList();
        var first = One<EnemyMove>();
        Assert.Contains((Vector2)first.transform.position, edges);
        var front = Thin(4, 0).GetComponent<EnemyMove>();
        var behind = Thin(-4, 0).GetComponent<EnemyMove>();
        Run("wait 0.1");
        // An enemy in front of the player rushes, and one behind it follows.
        Assert.Equal("Rush", Build.Get(front, "currentState").ToString());
        Assert.Equal("Follow", Build.Get(behind, "currentState").ToString());

        var dying = front.GetComponent<EnemyDeath>();
        float kills = KillCounter.current.totalKillCount;
        // The guns get up to 120 steps (2.4 s) to kill the front enemy.
        for (int i = 0; i < 120 && dying.health >= 1; i++) Run("wait 0.02");
        Assert.Equal("Death", dying.GetComponentInChildren<Animator>().stateName);
        Assert.Contains(Object.FindObjectsOfType<Coin>(), c => Vector2.Distance(c.transform.position, dying.transform.position) < 0.6f);
        Assert.True(KillCounter.current.totalKillCount > kills);
        Run("wait 0.6");
        Assert.False(dying.gameObject.activeSelf);
        // A zombie reused after a slow-down comes back at full speed, its follow ramping from zero.
        behind.HalfTheSpeed();
        // Switching the object off and on is how reuse from the pool is reproduced here.
        behind.gameObject.SetActive(false);
        behind.gameObject.SetActive(true);
        Run("wait 0.05");
        Assert.False(behind.speedIsHalf);
        Assert.InRange((float)Build.Get(behind, "currentFollowSpeed"), 0, 0.5f);

        bool touched = false;
        // A zombie placed 0.3 in front touches the player. That deactivates the player and fires
        // the zombie's CallGameOver OnDeath event, and time stops within a second.
        Thin(0.3f, 0).GetComponent<CallGameOver>().OnDeath.AddListener(() => touched = true);
        Run("wait 0.1");
        Assert.False(Player.activeSelf);
        Assert.True(touched);
        Run("wait 1");
        Assert.Equal(0f, Time.timeScale);

        // At level 4 (as a checkpoint there starts the run) a jell and a single dive come before any line or rain.
        Run("click Skip", "wait 3", "click GameOver/Restart", "wait 3");
        // The restart builds a new scene, so the spawner is looked up again and stored in the
        // inherited field.
        spawner = One<EnemySpawner>();
        spawner.level = 4;
        KeepAlive();
        bool dive = false;
        // dive is latched with |= because a dive zombie may be gone again before the jell shows.
        // Until allows 12 s.
        Assert.True(Until(() => (dive |= One<DiveZombie>() != null) && One<JellZombie>() != null, 12));
        // A frame on, so the new jell has started (its OnDisable reads the player Start finds) before the scene goes.
        Run("wait 0.02");
        // No rain has run yet, so the warning object has not been created.
        Assert.Null(Build.Get(spawner, "InstantiatedDiveZombieWarning"));

        // Each dive rain shows the one warning again, which blinks by a single fade.
        spawner.StartCoroutine("DiveZombieRain");
        var warning = (GameObject)Build.Get(spawner, "InstantiatedDiveZombieWarning");
        // After the first rain, the warning hides again within 8 s.
        Assert.True(Until(() => !warning.activeSelf, 8));
        spawner.StartCoroutine("DiveZombieRain");
        // A second rain reuses the same warning object. DOTween's DOKill returns the number of
        // tweens it killed, so exactly one fade was running.
        Assert.Equal(1, warning.GetComponent<SpriteRenderer>().DOKill());
    }

    [Fact]
    public void EachWaveShortensTheSpawnDelaysOfTheEnemyTypesOfTheLevel()
    {
        StartRunFromMenu();
        spawner = One<EnemySpawner>();
        // Reads the private "<type>SpawnDelay" field of the spawner.
        float Delay(string type) => (float)Build.Get(spawner, type + "SpawnDelay");
        // No hit ends the run while the first wave comes.
        DeathEvent.current.gameIsOver = true;
        // At 59.8 s the first wave has not ended, and the thin delay is still 4 s, which is 15 a
        // minute.
        Run("wait 59.8");
        Assert.Equal(4f, Delay("thin"));
        Run("wait 0.4");
        Assert.Equal(1, spawner.level);
        // Worked numbers: 15 a minute plus 15% is 17.25, which rounds to 17, so the delay becomes
        // 60/17 ≈ 3.53 s. Smoke's delay ends at the same value.
        Assert.Equal(60f / 17, Delay("thin"), 4);
        Assert.Equal(60f / 17, Delay("smoke"), 4);
        // The scene's 20 s line or rain keeps it: 15% of 3 a minute rounds to none.
        Assert.Equal(20f, Delay("gerdAndRain"));
        // Enemy types outside level 1 keep their delays.
        Assert.Equal(new[] { 4f, 5f, 10f, 4f, 4f, 4f }, new[] { "scooter", "dive", "jell", "bird", "sheep", "thug" }.Select(Delay));
    }

    [Fact]
    public void ADiveZombieHitsOnlyWhereItFallsAndAGerdLineSweepsAlongItsOwnRow()
    {
        StartRunFromMenu();
        Run("wait 4.5");
        var at = Player.transform.position;
        // The dive zombie's Zombie child first climbs more than 5 above the player within 1.4 s.
        var beside = Place(PooledObject.DiveZombie, at + new Vector3(2, 0, 0)).transform.Find("Zombie");
        Run("wait 1.4");
        Assert.True(beside.position.y > at.y + 5);
        // A gerd line is placed on the row 2 above the player.
        var gerd = Place(PooledObject.GerdZombie, new Vector3(0, at.y + 2, 0));
        var runner = gerd.transform.Find("Zombie");
        Run("wait 3.37");
        // After a further 3.37 s the diver has come down to the player's height 2 units away, and
        // the line's runner is passing the player's x. Yet the player stays alive.
        Assert.Equal(at.y, beside.position.y, 1);
        Assert.InRange(runner.position.x, at.x - 2, at.x + 8);
        Run("wait 1");
        Assert.False(gerd.activeSelf);
        Assert.True(Player.activeSelf);

        // Dropped on the player itself, a diver takes it out within 2 s.
        Place(PooledObject.DiveZombie, Player.transform.position);
        Run("wait 2");
        Assert.False(Player.activeSelf);
    }

    [Fact]
    public void DroppedCoinsAreCollectedNearThePlayerAndBankedOnTheWayToTheMenu()
    {
        StartRunFromMenu();
        Run("wait 4.5");
        var wallet = One<PlayerWallet>();
        var dying = Thin(4, 0);
        // The guns kill the zombie within 120 steps, and exactly one coin results.
        for (int i = 0; i < 120 && dying.health >= 1; i++) Run("wait 0.02");
        var coin = Object.FindObjectsOfType<Coin>().Single();
        Assert.Equal(0, wallet.coinStorage);
        // Within 2.5 s the coin is collected: it deactivates, and both the wallet and the coin
        // label read 1.
        Run("wait 2.5");
        Assert.False(coin.gameObject.activeSelf);
        Assert.Equal(1, wallet.coinStorage);
        Assert.Equal("1", Find("Coins/Text").GetComponent<UnityEngine.UI.Text>().text);

        // Leaving through the pause menu moves the run's coins into PlayerData.current.
        Run("click Pause", "click PauseMenu/Menu", "wait 0.1");
        Assert.Equal("MainMenu", SceneManager.GetActiveScene().name);
        Assert.Equal(1, PlayerData.current.coins);
    }

    [Fact]
    public void CoinsCountTwiceForTenSecondsWhileDoubledAndARemovalAboveTheBalanceIsRefused()
    {
        StartRunFromMenu();
        var wallet = One<PlayerWallet>();
        // DoubleCoin shows its icon and lasts 10 s.
        wallet.DoubleCoin();
        Run("wait 0.1");
        Assert.NotNull(Find("DoubleCoin"));
        // One coin of value 3 counts 6 while doubled and 3 afterwards.
        DropCoin(3);
        Run("wait 0.1");
        Assert.Equal(6, wallet.coinStorage);
        Run("wait 10");
        Assert.Null(Find("DoubleCoin"));
        DropCoin(3);
        Run("wait 0.1");
        Assert.Equal(9, wallet.coinStorage);
        // Removing 10 exceeds the balance of 9 and changes nothing. Removing exactly the balance
        // brings it to 0.
        wallet.RemoveCoin(10);
        Assert.Equal(9, wallet.coinStorage);
        wallet.RemoveCoin(9);
        Assert.Equal(0, wallet.coinStorage);
    }

    [Fact]
    public void KillsFillTheBarThenTheGamePausesForAChoiceOfTwoItemsThatAppliesAndResumes()
    {
        StartRunFromMenu();
        Run("wait 4.5");
        var fill = Find("UpgradeBar/Fill").GetComponent<UnityEngine.UI.Image>();
        // Twelve thin zombies are each killed outright by 50 damage. With 13 kills required, the
        // bar shows 12/13.
        for (int i = 0; i < 12; i++) Thin(-8, 3).TakeDamage(50);
        Run("wait 0.1");
        Assert.Equal(12f / 13, fill.fillAmount, 4);
        Assert.Null(Find("UpgradeMenu"));
        // The thirteenth kill pauses the game at once, with no Run step in between.
        Thin(-8, 3).TakeDamage(50);
        Assert.Equal(0f, Time.timeScale);
        Assert.Equal(13, KillCounter.current.totalKillCount);
        var offers = new[] { Offer(1), Offer(2) };
        Assert.NotEqual(offers[0], offers[1]);
        var first = Find("Item1").GetComponent<ButtomData>();
        var star = first.transform.Find("Star").GetComponent<UnityEngine.UI.Image>();
        Assert.Equal("Star1", star.sprite.name);
        float time = Time.time;
        // Time.time stays put for a whole second while the menu is up.
        Run("wait 1");
        Assert.Equal(time, Time.time);

        Run("click Item1");
        Assert.Equal(1f, Time.timeScale);
        Assert.Null(Find("UpgradeMenu"));
        Assert.Equal(0f, fill.fillAmount);
        // Worked numbers: the requirement rises by 5, from 13 to 18.
        Assert.Equal(18, KillCounter.current.requiredKills);
        // Offered again, the chosen item shows its next level.
        first.SetButtonData(RunAssets.Get().Item(offers[0]));
        Assert.Equal("Star2", star.sprite.name);
    }

    [Fact]
    public void EachChoiceRaisesTheRequirementUntilItsLastLevelAndLaterOffersShowTheNextLevelOfTwoDifferentItems()
    {
        StartRunFromMenu();
        var counter = KillCounter.current;
        var levels = new Dictionary<ItemType, int>();
        // From 13, each choice adds 5 up to kill level 39, then 10 up to 48, where it stops.
        for (int round = 0; round < 49; round++)
        {
            // Worked numbers: round 38 needs 13 + 190 = 203, round 40 needs 203 + 20 = 223, and
            // rounds 47 and 48 both need 203 + 90 = 293.
            Assert.Equal(13 + 5 * Mathf.Min(round, 38) + 10 * Mathf.Clamp(round - 38, 0, 9), counter.requiredKills);
            // Kills are added straight to the counter, one short of the requirement, so the single
            // last kill is what opens the menu.
            for (int i = 0; i < counter.requiredKills - 1; i++) counter.AddKill();
            Assert.Null(Find("UpgradeMenu"));
            counter.AddKill();
            var offers = new[] { Offer(1), Offer(2) };
            Assert.NotEqual(offers[0], offers[1]);
            for (int b = 0; b < 2; b++)
            {
                // An item never chosen counts as level 0 and must show Star1.
                levels.TryGetValue(offers[b], out int level);
                Assert.Equal("Star" + (level + 1), Sprite("Item" + (b + 1) + "/Star"));
            }
            // Only the first offer is taken each round, so only its level rises.
            levels[offers[0]] = levels.GetValueOrDefault(offers[0]) + 1;
            Run("click Item1", "wait 0.1");
        }
    }

    /// <summary>
    /// Reads the private itemType of button Item1 or Item2 through Build.Get.
    /// </summary>
    static ItemType Offer(int button) => (ItemType)Build.Get(Find("Item" + button).GetComponent<ButtomData>(), "itemType");

    /// <summary>
    /// Presses space the given number of times, with a 0.1 s wait after each press.
    /// </summary>
    void Press(int times)
    {
        for (int i = 0; i < times; i++) Run("press space", "wait 0.1");
    }

    /// <summary>
    /// Angle in degrees of the world-space line from `from` to the enemy, from Atan2, so it lies
    /// between -180 and 180.
    /// </summary>
    static float Angle(GameObject from, EnemyDeath to)
    {
        var d = to.transform.position - from.transform.position;
        return Mathf.Atan2(d.y, d.x) * Mathf.Rad2Deg;
    }

    /// <summary>
    /// Wraps any angle into -180 to 180: degrees % 360 lies in (-360, 360), adding 540 makes it
    /// positive, and the second modulo and -180 recentre it. For example, 358 gives 898 % 360 - 180
    /// = -2.
    /// </summary>
    static float Turn(float degrees) => (degrees % 360 + 540) % 360 - 180;

    /// <summary>
    /// Places a pooled coin on the player and sets its value before the game advances again.
    /// </summary>
    static void DropCoin(int value) => Place(PooledObject.Coin, Player.transform.position).GetComponent<Coin>().coinValue = value;

    /// <summary>
    /// Places a pooled thin zombie at an offset from the player and returns its EnemyDeath, whose
    /// health starts at 50 in these tests.
    /// </summary>
    static EnemyDeath Thin(float x, float y) =>
        Place(PooledObject.ThinZombie, Player.transform.position + new Vector3(x, y, 0)).GetComponent<EnemyDeath>();
}
