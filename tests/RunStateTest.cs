using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using Object = UnityEngine.Object;

/// <summary>
/// A run of scene 2 with the helpers the run, item, death and boss tests share: starting a run,
/// frames until a condition, the pool's lists, enemies held in place and a player kept alive.
/// </summary>
public abstract class RunStateTest : HostTest
{
    protected PlayerWallet wallet;
    protected EnemySpawner spawner;

    /// <summary>The player of the current run (looked up each time, so it follows scene loads).</summary>
    protected static GameObject Player => Refrences.current.player;

    /// <summary>Starts scene 2 (tutorial done: 13 kills to an upgrade) and lets the player run in.</summary>
    protected void StartRun()
    {
        PlayerPrefs.SetInt("Tutorial", 1);
        Load(2);
        Run("wait 3");
        FindRunParts();
    }

    /// <summary>
    /// A run started as users start it: the main menu's Play once the tutorial is done, optionally
    /// with those guns equipped and that many coins added and saved first.
    /// </summary>
    protected void StartRunFromMenu(int? savedCoins = null, GunData feri = null, GunData miniFeri = null)
    {
        Load(1);
        PlayerPrefs.SetInt("Tutorial", 1);
        PlayerData.current.feriGun = feri ?? PlayerData.current.feriGun;
        PlayerData.current.miniFeriGun = miniFeri ?? PlayerData.current.miniFeriGun;
        if (savedCoins.HasValue) PlayerData.current.AddCoinAndSave(savedCoins.Value);
        Run("click Play", "wait 0.1");
        Assert.Equal("GamePlay", SceneManager.GetActiveScene().name);
        FindRunParts();
    }

    void FindRunParts()
    {
        wallet = Object.FindObjectOfType<PlayerWallet>();
        spawner = Object.FindObjectOfType<EnemySpawner>();
    }

    /// <summary>Stops the enemy waves and the item spawner, so only what a test places is in play.</summary>
    protected void Quiet()
    {
        spawner.StopAllCoroutines();
        Object.FindObjectOfType<ItemSpawner>().StopAllCoroutines();
    }

    /// <summary>
    /// Keeps long runs alive: DeathEvent ignores hits while its invulnerability flag is up, and an
    /// endless invulnerability never clears it.
    /// </summary>
    protected static void KeepAlive()
    {
        Build.Set(DeathEvent.current, "justCalled", true);
        Build.Set(DeathEvent.current, "invulnerabilityDuration", float.PositiveInfinity);
    }

    /// <summary>Runs frames until the condition holds (true) or the seconds pass (false), taking any upgrade offered.</summary>
    protected bool Until(Func<bool> done, float seconds)
    {
        for (int i = 0; i < seconds * 60; i++)
        {
            if (done()) return true;
            if (Time.timeScale == 0 && Find("Item1") != null) Run("click Item1");
            World.Step();
        }
        return done();
    }

    protected static List<GameObject> Pool(string list) => (List<GameObject>)Build.Get(UniversalPool.current, list);

    /// <summary>An object taken from the pool as the game takes it, placed at a point.</summary>
    protected static GameObject Place(PooledObject kind, Vector3 at)
    {
        var go = UniversalPool.current.GiveMeObject(kind);
        go.transform.position = at;
        return go;
    }

    /// <summary>A thug zombie that stands still (its EnemyMove off), so a test controls who is in reach.</summary>
    protected static EnemyDeath Enemy(Vector2 at)
    {
        var go = Place(PooledObject.ThugZombie, at);
        go.GetComponent<EnemyMove>().enabled = false;
        return go.GetComponent<EnemyDeath>();
    }
}
