/*
 * Drives whole runs through Run command strings and checks what follows a death: the extra life
 * bought before a run, the revive offered after the first death, and the game over panel with its
 * counts. It also covers the coin-doubling ad, pause with its item slots, an obstacle that carries
 * the player off the left edge, and which audio follows which setting. Each test steers time and
 * input with commands such as click, wait, press and drag. It reads scene state through Find, One
 * and Build.Get, and the private Die and SlotSprite helpers bundle a killing hit and a pause-menu
 * slot lookup.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class DeathTests : RunStateTest
{
    [Fact]
    public void ExtraLifeBoughtAtTheStartTakesOneHit()
    {
        // The run starts with 60 coins and the purchase leaves 10, so the extra life costs 50;
        // once bought, its button gives way to the icon.
        StartRunFromMenu(60);
        Run("click ExtraLife/Button");
        Assert.Equal(10, PlayerData.current.coins);
        Assert.Null(Find("ExtraLife/Button"));
        Assert.NotNull(Find("ExtraLifeIcon"));

        // The first hit uses up the extra life instead of ending the run: 2.1 seconds later the
        // player is still active and the icon is gone, so only the second hit deactivates the
        // player.
        DeathEvent.current.CallDeathEvent();
        Run("wait 2.1");
        Assert.True(Player.activeSelf);
        Assert.Null(Find("ExtraLifeIcon"));
        DeathEvent.current.CallDeathEvent();
        Assert.False(Player.activeSelf);
    }

    [Fact]
    public void ExtraLifeIsOfferedOnlyAboveFiftyCoinsAndForThreeSeconds()
    {
        // With exactly 50 coins no offer appears, so the rule is strictly above 50. One more coin
        // and a reload bring the button, which then disappears on its own within 3 seconds without
        // spending any of the 51 coins.
        StartRunFromMenu(50);
        Assert.Null(Find("ExtraLife/Button"));
        PlayerData.current.AddCoinAndSave(1);
        Run("load 2", "wait 0.1");
        Assert.NotNull(Find("ExtraLife/Button"));
        Run("wait 3");
        Assert.Null(Find("ExtraLife/Button"));
        Assert.Equal(51, PlayerData.current.coins);
    }

    [Fact]
    public void FirstDeathOffersAReviveThatClearsTheEnemiesAndTheSecondCountsTheRun()
    {
        Load(2);
        // Ten seconds of play lets enemies appear, so the revive's clearing has something to
        // remove.
        Run("wait 10");
        Assert.NotEmpty(Targeter.current.enemyList);
        DeathEvent.current.CallDeathEvent();
        Assert.False(Player.activeSelf);
        // A second after the death time is frozen and the revive panel is up, while the game over
        // panel is not yet shown.
        Run("wait 1");
        Assert.Equal(0f, Time.timeScale);
        Assert.NotNull(Find("RevivePanel/Skip"));
        Assert.Null(Find("GameOverMenu/GameOver"));

        // Reviving reactivates the player, empties the targeter's enemy list and shows a flash.
        // The checks at 1.9 and 2.1 seconds show that time stays stopped for about two seconds
        // before play resumes.
        Run("click Revive");
        Assert.True(Player.activeSelf);
        Assert.Empty(Targeter.current.enemyList);
        Assert.NotNull(Find("Flash"));
        Assert.Null(Find("GameOverMenu"));
        Run("wait 1.9");
        Assert.Equal(0f, Time.timeScale);
        Run("wait 0.2");
        Assert.Equal(1f, Time.timeScale);
        // Neither of these hits, 1.5 seconds apart just after play resumes, ends the run.
        DeathEvent.current.CallDeathEvent();
        Run("wait 1.5");
        DeathEvent.current.CallDeathEvent();
        Assert.True(Player.activeSelf);
        // The revived player is held and carried by an obstacle again.
        var obstacle = One<Obstacle>().transform;
        obstacle.position = Player.transform.position;
        Run("wait 0.3");
        Assert.True((bool)Build.Get(One<PlayerObstacleStuck>(), "isStuck"));
        Assert.Equal(obstacle.position.x, Player.transform.position.x, 0.1);
        obstacle.position += new Vector3(5, 0, 0);

        Run("wait 0.6");
        // A coin, a kill and half a unit of distance are added so the game over counts have values
        // to show.
        One<PlayerWallet>().AddCoin(7);
        KillCounter.current.AddKill();
        // A fractional distance counts up to its whole part.
        TimerAndDistance.currnet.elapsedDistance += 0.5f;
        // This hit ends the run: 1.1 seconds later the game over distance is up and no revive is
        // offered again. Restart only appears once the counts finish, within 3 more seconds.
        DeathEvent.current.CallDeathEvent();
        Run("wait 1.1");
        Assert.NotNull(Find("GameOver/Distance"));
        Assert.Null(Find("RevivePanel"));
        Assert.Null(Find("GameOver/Restart"));
        Run("wait 3");
        // Distance and kills are shown as their integer part, while coins come straight from the
        // wallet's coinStorage.
        Assert.Equal(((int)TimerAndDistance.currnet.elapsedDistance).ToString(), Text("GameOver/Distance"));
        Assert.Equal(One<PlayerWallet>().coinStorage.ToString(), Text("GameOver/CoinCount"));
        Assert.Equal(((int)KillCounter.current.totalKillCount).ToString(), Text("GameOver/KillCount"));
        Assert.NotNull(Find("GameOver/Restart"));
    }

    [Fact]
    public void DoubleCoinAdDoublesTheRunsCoinsAndRestartAndMenuBankThem()
    {
        // Both runs start from zero banked coins, so the final bank is exactly the sum of the two
        // doubled runs.
        StartRunFromMenu(0);
        var wallet = One<PlayerWallet>();
        wallet.AddCoin(7);
        int coins = wallet.coinStorage;
        Die();
        // The ad doubles the wallet and the shown count, so a wallet of 7 shows 14. It then greys
        // its button and removes it, so a second click only logs that no such button exists.
        Run("click GameOver/Ad", "wait 1");
        Assert.Equal(2 * coins, wallet.coinStorage);
        Assert.Equal((2 * coins).ToString(), Text("GameOver/CoinCount"));
        Assert.Equal(new Color(0.5f, 0.5f, 0.5f), Find("GameOver/Ad").GetComponent<Image>().color);
        Assert.Contains("[host] no button GameOver/Ad", Run("click GameOver/Ad"));

        // Restart banks the doubled coins into PlayerData and reloads GamePlay with time running
        // again.
        Run("click GameOver/Restart", "wait 0.1");
        Assert.Equal(2 * coins, PlayerData.current.coins);
        Assert.Equal("GamePlay", SceneManager.GetActiveScene().name);
        Assert.Equal(1f, Time.timeScale);
        wallet = One<PlayerWallet>();
        wallet.AddCoin(3);
        int second = wallet.coinStorage;
        Die();
        // Menu banks the second run the same way, giving 2 * coins + 2 * second, and returns to
        // MainMenu with timeScale back at 1.
        Run("click GameOver/Ad", "click GameOver/Menu", "wait 0.1");
        Assert.Equal(2 * coins + 2 * second, PlayerData.current.coins);
        Assert.Equal("MainMenu", SceneManager.GetActiveScene().name);
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void PauseStopsTimeAndShowsTheOwnedItemsInSlotsAndResumeGoesOn()
    {
        Load(2);
        var items = One<PlayerAttackItems>();
        items.Mine();
        items.Bird();
        items.ShootSpeed();
        items.ShootSpeed();
        Run("wait 0.1", "click Pause");
        Assert.Equal(0f, Time.timeScale);
        Assert.Null(Find("Pause"));
        Assert.NotNull(Find("PauseMenu/Resume"));
        // Slots follow a fixed layout, not the buying order: bird in slot 0, mine in slot 1, shoot
        // speed in slot 4, and slots 2 and 5 empty. The star image tracks the level, so one
        // ShootSpeed purchase gives Star1 and two give Star2.
        Assert.Equal(new[] { "BirdIcon", "MineIcon", null, "ShootSpeedIcon", null }, new[] { 0, 1, 2, 4, 5 }.Select(i => SlotSprite(i, "itemImage")));
        Assert.Equal("Star1", SlotSprite(0, "starImage"));
        Assert.Equal("Star2", SlotSprite(4, "starImage"));
        // While paused, elapsedDistance does not change, so it is compared for exact equality
        // after a second.
        float distance = TimerAndDistance.currnet.elapsedDistance;
        Run("wait 1");
        Assert.Equal(distance, TimerAndDistance.currnet.elapsedDistance);

        Run("click Resume");
        Assert.Equal(1f, Time.timeScale);
        Assert.Null(Find("PauseMenu"));
        // A second Bird bought while running shows at the next pause as Star2 in slot 0, and slot
        // 2 stays empty.
        items.Bird();
        Run("wait 1", "click Pause");
        Assert.True(TimerAndDistance.currnet.elapsedDistance > distance);
        Assert.Equal("Star2", SlotSprite(0, "starImage"));
        Assert.Null(SlotSprite(2, "itemImage"));
    }

    [Fact]
    public void AnObstacleHoldsAndCarriesThePlayerBehindTheLeftEdgeWhichEndsTheRun()
    {
        Load(2);
        Run("wait 4.6");
        var obstacle = One<Obstacle>().transform;
        var stuck = One<PlayerObstacleStuck>();
        // Jumping just before the obstacle is put on the player keeps isStuck false.
        Run("press space", "wait 0.1");
        obstacle.position = Player.transform.position;
        Run("wait 0.1");
        Assert.False((bool)Build.Get(stuck, "isStuck"));

        Run("wait 1.5");
        obstacle.position = Player.transform.position;
        // With the player on the ground, an obstacle placed together with a JumpObstacle logs the
        // hit, sets isStuck and turns off the Boundary.
        One<JumpObstacle>().transform.position = Player.transform.position;
        Assert.Contains("hited to obstacle", Run("wait 0.1"));
        Assert.True((bool)Build.Get(stuck, "isStuck"));
        Assert.False(Boundary.current.enabled);
        // The stick held forward does not free the player.
        Run("touch 300 500", "drag 1300 500", "wait 1");
        Assert.Equal(obstacle.position.x, Player.transform.position.x, 0.1);

        // Carried on, the player ends up more than half a unit past the boundary's negativeXValue
        // with Move disabled. 1.5 seconds later the player is deactivated and the revive is
        // offered.
        Run("wait 2.5");
        Assert.True(Player.transform.position.x < Boundary.current.negativeXValue - 0.5f);
        Assert.False(Player.GetComponent<Move>().enabled);
        Run("wait 1.5");
        Assert.False(Player.activeSelf);
        Assert.NotNull(Find("RevivePanel/Revive"));
    }

    [Fact]
    public void RunEffectsFollowTheSoundSettingAndMusicTheMusicSetting()
    {
        // A pref of 1 switches that channel off. With Sound at 1, music plays after the revive but
        // the Revive effect is silent; with Music at 1 and Sound at 0 it is the other way round.
        PlayerPrefs.SetInt("Sound", 1);
        Load(2);
        Die(skip: false);
        Run("click Revive");
        Assert.True(Source(Shared.Music).isPlaying);
        Assert.False(Source("Revive").isPlaying);

        PlayerPrefs.SetInt("Sound", 0);
        PlayerPrefs.SetInt("Music", 1);
        Restart(2);
        Die(skip: false);
        Run("click Revive");
        Assert.False(Source(Shared.Music).isPlaying);
        Assert.True(Source("Revive").isPlaying);
    }

    // A hit that kills; skipping the revive shows the game over once its counts are done.
    void Die(bool skip = true)
    {
        // The 1.1-second wait brings up the revive panel, and the 3-second wait after Skip lets
        // the counts finish so Restart, Menu and Ad can be clicked.
        DeathEvent.current.CallDeathEvent();
        Run("wait 1.1");
        // With skip false the revive panel stays open, so the caller can click Revive.
        if (skip) Run("click Skip", "wait 3");
    }

    /// <summary>
    /// Reads the named Image member of the Slot under PauseMenu/Slot{slot} and returns its sprite's
    /// name, or null when it has no sprite. The pause menu must be open, since the lookup assumes
    /// the slot exists.
    /// </summary>
    static string SlotSprite(int slot, string image) =>
        ((Image)Build.Get(Find("PauseMenu/Slot" + slot).GetComponent<Slot>(), image)).sprite?.name;
}
