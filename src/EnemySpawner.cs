/*
 * Runs the enemy side of the game loop as a set of coroutines that start and stop one another by
 * string name. Start launches StartEnemySpawning, which starts one self-restarting spawner per
 * enemy type unlocked by the level, and NewWave, which shortens those spawners' delays every 60
 * seconds. When the wave count reaches bossWaveIndex, SpawnBoss pauses regular spawning and spawns
 * the level's boss. OnBossDeath raises the level, and ChangeEnvironment asks EnvironmentSpawner
 * for the next environment before restarting spawning and waves. GerdOrRain periodically pauses
 * the other spawners for a gerd line or a dive rain, and whichever of those runs restarts regular
 * spawning when it ends.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


public class EnemySpawner : MonoBehaviour
{
    /// <summary>
    /// Starting seconds between spawns of each type. NewWave overwrites these at runtime, so the
    /// inspector values only hold for the first wave of a run.
    /// </summary>
    [Header("Delays")]
    [SerializeField] float thinSpawnDelay = 4f;
    [SerializeField] float jellSpawnDelay = 10f;
    [SerializeField] float gerdAndRainSpawnDelay = 5f;
    [SerializeField] float diveSpawnDelay = 5f;
    [SerializeField] float scooterSpawnDelay = 4f;
    [SerializeField] float thugSpawnDelay = 4f;
    [SerializeField] float birdSpawnDelay = 4f;
    [SerializeField] float smokeSpawnDelay = 4f;
    [SerializeField] float sheepSpawnDelay = 4f;
    /// <summary>
    /// Wait applied only when StartEnemySpawning is called with true, that is, at game start and
    /// after a level change.
    /// </summary>
    float enemySpawnStartDelay = 4f;
    /// <summary>
    /// Per-type spawns-per-minute increments, computed once in Awake from the starting delays and
    /// added to each type's rate on every wave.
    /// </summary>
    [Header("FifteenPercent")]
    float thinFifteenPercent;
    float jellFifteenPercent;
    float gerdFifteenPercent;
    float diveFifteenPercent;
    float scooterFifteenPercent;
    float thugFifteenPercent;
    float birdFifteenPercent;
    float smokeFifteenPercent;
    float sheepFifteenPercent;

    [Header("Boss")]
    [SerializeField] GameObject bossOne;
    [SerializeField] GameObject bossTwo;
    [SerializeField] GameObject bossThree;
    [SerializeField] GameObject bossFour;
    [SerializeField] GameObject bossFive;
    /// <summary>
    /// Number of NewWave ticks per level before the boss. With 60 second waves and a value of 2,
    /// the first tick speeds spawners up at 60s and the second, at 120s, triggers the boss.
    /// </summary>
    int bossWaveIndex = 2;
    // Set while a boss wave has stopped regular spawning, until ChangeEnvironment restarts it.
    bool spawningStoppedForBoss = false;

    [Header("Dive Zombie Rain")]
    [SerializeField] GameObject diveZombieRainWarning;
    /// <summary>
    /// Cached warning instance, created on the first rain and only toggled active afterwards.
    /// </summary>
    GameObject InstantiatedDiveZombieWarning;

    [Header("Wave & Level")]
    EnvironmentSpawner environmentSpawner;
    float everyWaveTime = 60;
    int currntWaveIndex = 0;
    /// <summary>
    /// 1 to 5 while the first loop runs. InstantiateBoss sets it to 0 after boss five, so
    /// OnBossDeath's increment brings it back to 1.
    /// </summary>
    public int level;
    /// <summary>
    /// Once true, every enemy type spawns and speeds up regardless of level.
    /// </summary>
    bool gameLoopDone = false;

    GameObject Player;


    [Header("SpawnPoints")]
    [SerializeField] List<Transform> upSpawnPosPoints = new List<Transform>();
    [SerializeField] List<Transform> downSpawnPosPoints = new List<Transform>();
    [SerializeField] List<Transform> rightSpawnPosPoints = new List<Transform>();
    [SerializeField] List<Transform> leftSpawnPosPoints = new List<Transform>();

    [SerializeField] bool debug = false;

    /// <summary>
    /// Ten distinct y rows for a gerd line. SpawnGerdZombie removes each row once it is used, so no
    /// two zombies in one line share a row.
    /// </summary>
    List<float> gerdBound = new List<float>() { -2.5f, -2f, -1.5f, -1f, -0.5f, 0.5f, 1f, 1.5f, 2f, 2.5f };

    private void Awake()
    {
        // Runs in Awake because EnvironmentSpawner.Start reads level through SetStartingLevel, and
        // every Awake runs before any Start.
        SetLevelIndex();

        environmentSpawner = FindObjectOfType<EnvironmentSpawner>();

        // Example: thin starts at 4s, which is 15 spawns per minute. 15% of that is 2.25, so the
        // increment stored is 2.
        CalculateFifteenPercent(thinSpawnDelay, out thinFifteenPercent);
        CalculateFifteenPercent(jellSpawnDelay, out jellFifteenPercent);
        CalculateFifteenPercent(gerdAndRainSpawnDelay, out gerdFifteenPercent);
        CalculateFifteenPercent(diveSpawnDelay, out diveFifteenPercent);
        CalculateFifteenPercent(thugSpawnDelay, out thugFifteenPercent);
        CalculateFifteenPercent(birdSpawnDelay, out birdFifteenPercent);
        CalculateFifteenPercent(smokeSpawnDelay, out smokeFifteenPercent);
        CalculateFifteenPercent(sheepSpawnDelay, out sheepFifteenPercent);
        CalculateFifteenPercent(scooterSpawnDelay, out scooterFifteenPercent);
    }

    void Start()
    {
        // Player is needed by SpawnDiveZombie and DiveZombieRain, which place dive zombies on the
        // player's position.
        Player = Refrences.current.player;

        //subscribe to boss death event;
        GameFlow.current.OnBossDeath += OnBossDeath;

        //Go for it !
        StartCoroutine("StartEnemySpawning", true);
        // Both run side by side: the first spawns come after the 4s start delay plus each type's
        // own delay, while wave timing counts from this moment.
        StartCoroutine("NewWave");
    }

    /// <summary>
    /// Defaults to level 1, and uses the checkpoint's level only when a checkpoint exists and has
    /// not been used yet.
    /// </summary>
    void SetLevelIndex()
    {
        level = 1;
        var playerData = PlayerData.current;

        if(playerData != null && playerData.hasCheckPoint && !playerData.checkPointUsed)
        {
            level = playerData.GetCheckPointLevelIndexAndSetUniversalSpeed();
        }
    }



    /// <summary>
    /// Each tick waits one wave, then either triggers the boss and ends, or shortens delays and
    /// restarts itself. After a boss, ChangeEnvironment starts a fresh chain.
    /// </summary>
    IEnumerator NewWave()
    {
        yield return new WaitForSeconds(everyWaveTime);

        //add new wave
        currntWaveIndex += 1;

        //if its time for boss 
        if (currntWaveIndex == bossWaveIndex)
        {
            if (debug)
                Debug.Log("Boss time");

            StartCoroutine("SpawnBoss");
            // Resetting here makes the next level count its waves from zero again.
            currntWaveIndex = 0;
            yield break;
        }

        // These level gates match StartEnemySpawning's, so only types that are already spawning
        // get faster.
        if (!gameLoopDone)
        {
            //add priority after each wave
            if (level >= 1)
            {
                AddFifteenPercent(ref thinSpawnDelay, thinFifteenPercent);
                AddFifteenPercent(ref gerdAndRainSpawnDelay, gerdFifteenPercent);
                AddFifteenPercent(ref smokeSpawnDelay, smokeFifteenPercent);
            }
            if (level >= 2)
            {
                AddFifteenPercent(ref scooterSpawnDelay, scooterFifteenPercent);
            }

            if (level >= 3)
            {
                AddFifteenPercent(ref diveSpawnDelay, diveFifteenPercent);
                AddFifteenPercent(ref sheepSpawnDelay, sheepFifteenPercent);
            }

            if (level >= 4)
            {
                AddFifteenPercent(ref jellSpawnDelay, jellFifteenPercent);
                AddFifteenPercent(ref birdSpawnDelay, birdFifteenPercent);
            }

            if (level >= 5)
            {
                AddFifteenPercent(ref thugSpawnDelay, thugFifteenPercent);
            }
        }
        else
        {
            AddFifteenPercent(ref thinSpawnDelay, thinFifteenPercent);
            AddFifteenPercent(ref jellSpawnDelay, jellFifteenPercent);
            AddFifteenPercent(ref gerdAndRainSpawnDelay, gerdFifteenPercent);
            AddFifteenPercent(ref diveSpawnDelay, diveFifteenPercent);
            AddFifteenPercent(ref birdSpawnDelay, birdFifteenPercent);
            AddFifteenPercent(ref smokeSpawnDelay, smokeFifteenPercent);
            AddFifteenPercent(ref sheepSpawnDelay, sheepFifteenPercent);
            AddFifteenPercent(ref scooterSpawnDelay, scooterFifteenPercent);
            AddFifteenPercent(ref thugSpawnDelay, thugFifteenPercent);
        }

        StartCoroutine("NewWave");
    }

    IEnumerator SpawnBoss()
    {
        if (debug)
            Debug.Log("Current Level is" + level.ToString());
        // On level 1 regular spawning keeps running through the boss fight and is stopped in
        // OnBossDeath instead. The flag stops a gerd line or rain that is still running from
        // restarting spawning once it ends.
        if (level != 1)
        {
            StopEnemySpawning();
            spawningStoppedForBoss = true;
        }
        else if (debug)
        {
            Debug.Log("enemy spawn Didnt stoped because its boss one");
        }


        // The boss waits, polling every frame, until no active gerd zombie and then no active dive
        // zombie is found. This lets a running gerd line or rain clear out first.
        while (FindObjectOfType<GerdZombie>())
        {
            yield return null;
        }
        while (FindObjectOfType<DiveZombie>())
        {
            yield return null;
        }
        InstantiateBoss();
    }
    /// <summary>
    /// Shows the warning and switches to BossTime for any level, but only levels 1 to 5 have a boss
    /// prefab to instantiate.
    /// </summary>
    void InstantiateBoss()
    {
        BossReport.current.ShowBossWarning(level);
        switch (level)
        {
            case 1:
                Instantiate(bossOne);
                break;
            case 2:
                Instantiate(bossTwo);
                break;
            case 3:
                Instantiate(bossThree);
                break;
            case 4:
                Instantiate(bossFour);
                break;
            case 5:
                Instantiate(bossFive);
                // Marks the loop as done. Level 0 becomes 1 in OnBossDeath, so the next
                // environment is street again, with every enemy type active.
                gameLoopDone = true;
                level = 0;
                break;
        }
        // Leaving EnemyAttacking makes GerdOrRain skip its event and blocks the restarts at the
        // end of SpawnGerdZombie and DiveZombieRain.
        GameFlow.current.ChangeGameState(this, GameState.BossTime);
    }

    void OnBossDeath()
    {
        // Level 1 is the one case where SpawnBoss left spawning running, so it is stopped here.
        if (level == 1)
        {
            StopEnemySpawning();
            if (debug)
                Debug.Log("boss one enemie spawing stoped");
        }

        // ChangeEnvironment reads level only after its 4s wait, so it sees the value incremented
        // on the next line. For example, beating boss two leads to ChangeLevelRequest(3).
        StartCoroutine("ChangeEnvironment");

        level++;
    }

    /// <summary>
    /// From boss death this waits 4s for the boss animation, requests the environment change, waits
    /// 5s more, then restarts spawning (itself delayed another 4s) and the wave chain.
    /// </summary>
    IEnumerator ChangeEnvironment()
    {
        //wait for bossAnim
        float bossAnimDuration = 4f;
        yield return new WaitForSeconds(bossAnimDuration);

        //env change
        GameFlow.current.ChangeGameState(this, GameState.LevelTransition);
        environmentSpawner.ChangeLevelRequest(level);

        //start spawning again
        float delay = 5f;
        yield return new WaitForSeconds(delay);
        // Cleared before the restart, so gerd lines and rains in the new level can restart
        // spawning again.
        spawningStoppedForBoss = false;
        StartCoroutine("StartEnemySpawning", true);
        StartCoroutine("NewWave");
    }

    /// <summary>
    /// Converts a delay into spawns per minute and keeps 15% of that, rounded to a whole number. A
    /// delay of 20s gives 3 per minute, and 0.45 rounds to 0, so that type would never speed up.
    /// </summary>
    void CalculateFifteenPercent(float currentDelay, out float fifteenPercent)
    {
        float desiredPriority = 60 / currentDelay;
        fifteenPercent = Mathf.Round((desiredPriority * 15) / 100);
    }
    /// <summary>
    /// Adds the fixed increment to the current rate and converts back. Example for thin: 15 plus 2
    /// gives 17 per minute, which is about 3.53s; the next wave gives 19, which is about 3.16s.
    /// </summary>
    void AddFifteenPercent(ref float currentDelay, float fifteenPercent)
    {
        float desiredPriority = 60 / currentDelay;
        float newDesiredPriority = desiredPriority + fifteenPercent;
        float newDelay = 60 / newDesiredPriority;
        currentDelay = newDelay;
    }

    #region StartEnemySpawning
    /// <summary>
    /// Level gates: level 1 starts thin, gerd-or-rain and smoker; level 2 adds scooter; level 3
    /// adds dive and sheep; level 4 adds jell and bird; level 5 adds thug. Each call also starts a
    /// new GerdOrRain.
    /// </summary>
    IEnumerator StartEnemySpawning(bool startWithDelay)
    {
        if (startWithDelay)
            yield return new WaitForSeconds(enemySpawnStartDelay);

        if (debug)
            print("Enemy Spawn Started");
        // Setting EnemyAttacking here is what lets GerdOrRain and the end-of-event restarts go
        // ahead.
        GameFlow.current.ChangeGameState(this, GameState.EnemyAttacking);

        if (!gameLoopDone)
        {
            if (level >= 1)
            {
                StartCoroutine("ThinZombie");
                StartCoroutine("GerdOrRain");
                StartCoroutine("SmokerZombie");
            }
            if (level >= 2)
            {
                StartCoroutine("ScooterZombie");
            }

            if (level >= 3)
            {
                StartCoroutine("DiveZombie");
                StartCoroutine("SheepZombie");
            }

            if (level >= 4)
            {
                StartCoroutine("JellZombie");
                StartCoroutine("BirdZombie");
            }

            if (level >= 5)
            {
                StartCoroutine("ThugZombie");
            }
        }
        else
        {
            StartCoroutine("ThinZombie");
            StartCoroutine("GerdOrRain");
            StartCoroutine("SmokerZombie");
            StartCoroutine("ScooterZombie");
            StartCoroutine("DiveZombie");
            StartCoroutine("SheepZombie");
            StartCoroutine("JellZombie");
            StartCoroutine("BirdZombie");
            StartCoroutine("ThugZombie");
        }
    }

    /// <summary>
    /// Stopping by name ends each spawner's pending wait, since every spawner was started by its
    /// string name. GerdOrRain passes false because it calls this from inside itself and has to
    /// keep running.
    /// </summary>
    void StopEnemySpawning(bool gerdAndRainToo = true)
    {
        if (debug)
            print("Enemy Spawn Stoped");
        StopCoroutine("ThinZombie");
        StopCoroutine("DiveZombie");
        StopCoroutine("JellZombie");
        StopCoroutine("SheepZombie");
        StopCoroutine("ThugZombie");
        StopCoroutine("BirdZombie");
        StopCoroutine("SmokerZombie");
        StopCoroutine("ScooterZombie");
        if (gerdAndRainToo)
            StopCoroutine("GerdOrRain");
    }
    #endregion

    #region  SpawnMethods
    /// <summary>
    /// Picks one of four sides with equal chance (the int Random.Range excludes its maximum), then
    /// a random point on that side. Every side list needs at least one point.
    /// </summary>
    public void SpawnThinZombie()
    {
        int index = Random.Range(0, 4);
        var thinZombie = UniversalPool.current.GiveMeObject(PooledObject.ThinZombie);
        switch (index)
        {
            case 0:
                thinZombie.transform.position = upSpawnPosPoints[Random.Range(0, upSpawnPosPoints.Count)].position;
                break;
            case 1:
                thinZombie.transform.position = downSpawnPosPoints[Random.Range(0, downSpawnPosPoints.Count)].position;
                break;
            case 2:
                thinZombie.transform.position = rightSpawnPosPoints[Random.Range(0, rightSpawnPosPoints.Count)].position;
                break;
            case 3:
                thinZombie.transform.position = leftSpawnPosPoints[Random.Range(0, leftSpawnPosPoints.Count)].position;
                break;
        }
    }

    /// <summary>
    /// Same side choice as thin zombies: any of the four sides.
    /// </summary>
    public void SpawnBirdZombie()
    {
        int index = Random.Range(0, 4);
        var birdZombie = UniversalPool.current.GiveMeObject(PooledObject.BirdZombie);
        switch (index)
        {
            case 0:
                birdZombie.transform.position = upSpawnPosPoints[Random.Range(0, upSpawnPosPoints.Count)].position;
                break;
            case 1:
                birdZombie.transform.position = downSpawnPosPoints[Random.Range(0, downSpawnPosPoints.Count)].position;
                break;
            case 2:
                birdZombie.transform.position = rightSpawnPosPoints[Random.Range(0, rightSpawnPosPoints.Count)].position;
                break;
            case 3:
                birdZombie.transform.position = leftSpawnPosPoints[Random.Range(0, leftSpawnPosPoints.Count)].position;
                break;
        }
    }

    /// <summary>
    /// Scooters always enter from a point on the left side.
    /// </summary>
    public void SpawnScooterZombie()
    {
        var scooterZombie = UniversalPool.current.GiveMeObject(PooledObject.ScooterZombie);
        scooterZombie.transform.position = leftSpawnPosPoints[Random.Range(0, leftSpawnPosPoints.Count)].position;
    }
    /// <summary>
    /// Chooses among up, down and left only, so thugs never come from the right.
    /// </summary>
    public void SpawnThugZombie()
    {
        int index = Random.Range(0, 3);
        var thugZombie = UniversalPool.current.GiveMeObject(PooledObject.ThugZombie);
        switch (index)
        {
            case 0:
                thugZombie.transform.position = upSpawnPosPoints[Random.Range(0, upSpawnPosPoints.Count)].position;
                break;
            case 1:
                thugZombie.transform.position = downSpawnPosPoints[Random.Range(0, downSpawnPosPoints.Count)].position;
                break;
            case 2:
                thugZombie.transform.position = leftSpawnPosPoints[Random.Range(0, leftSpawnPosPoints.Count)].position;
                break;
        }
    }
    /// <summary>
    /// Like thugs, sheep spawn only from the up, down or left side.
    /// </summary>
    public void SpawnSheepZombie()
    {
        int index = Random.Range(0, 3);
        var sheepZombie = UniversalPool.current.GiveMeObject(PooledObject.SheepZombie);
        switch (index)
        {
            case 0:
                sheepZombie.transform.position = upSpawnPosPoints[Random.Range(0, upSpawnPosPoints.Count)].position;
                break;
            case 1:
                sheepZombie.transform.position = downSpawnPosPoints[Random.Range(0, downSpawnPosPoints.Count)].position;
                break;
            case 2:
                sheepZombie.transform.position = leftSpawnPosPoints[Random.Range(0, leftSpawnPosPoints.Count)].position;
                break;
        }
    }
    /// <summary>
    /// Uses all four sides, like thin zombies.
    /// </summary>
    public void SpawnSmookerZombie()
    {
        int index = Random.Range(0, 4);
        var smokeZombie = UniversalPool.current.GiveMeObject(PooledObject.SmokeZombie);
        switch (index)
        {
            case 0:
                smokeZombie.transform.position = upSpawnPosPoints[Random.Range(0, upSpawnPosPoints.Count)].position;
                break;
            case 1:
                smokeZombie.transform.position = downSpawnPosPoints[Random.Range(0, downSpawnPosPoints.Count)].position;
                break;
            case 2:
                smokeZombie.transform.position = rightSpawnPosPoints[Random.Range(0, rightSpawnPosPoints.Count)].position;
                break;
            case 3:
                smokeZombie.transform.position = leftSpawnPosPoints[Random.Range(0, leftSpawnPosPoints.Count)].position;
                break;
        }
    }
    /// <summary>
    /// Appears directly on the player's current position.
    /// </summary>
    public void SpawnDiveZombie()
    {
        var diveZombie = UniversalPool.current.GiveMeObject(PooledObject.DiveZombie);

        diveZombie.transform.position = Player.transform.position;
    }
    #endregion
    #region StartCoroutineSpawnMethods
    /// <summary>
    /// Spawner pattern: wait the current delay, spawn, then restart by name. Each cycle reads the
    /// latest delay set by NewWave, and StopCoroutine by name can end the chain.
    /// </summary>
    IEnumerator ThinZombie()
    {
        yield return new WaitForSeconds(thinSpawnDelay);

        SpawnThinZombie();

        StartCoroutine("ThinZombie");
    }


    IEnumerator BirdZombie()
    {
        yield return new WaitForSeconds(birdSpawnDelay);

        SpawnBirdZombie();

        StartCoroutine("BirdZombie");
    }
    IEnumerator SmokerZombie()
    {
        yield return new WaitForSeconds(smokeSpawnDelay);

        SpawnSmookerZombie();

        StartCoroutine("SmokerZombie");
    }

    IEnumerator ThugZombie()
    {
        yield return new WaitForSeconds(thugSpawnDelay);

        SpawnThugZombie();

        StartCoroutine("ThugZombie");
    }

    IEnumerator ScooterZombie()
    {
        yield return new WaitForSeconds(scooterSpawnDelay);

        SpawnScooterZombie();

        StartCoroutine("ScooterZombie");
    }
    IEnumerator SheepZombie()
    {
        yield return new WaitForSeconds(sheepSpawnDelay);

        SpawnSheepZombie();

        StartCoroutine("SheepZombie");
    }
    /// <summary>
    /// After its delay, it polls each frame until no active JellZombie is found, so at most one
    /// jell zombie is active at a time.
    /// </summary>
    IEnumerator JellZombie()
    {
        yield return new WaitForSeconds(jellSpawnDelay);

        while (FindObjectOfType<JellZombie>())
        {
            yield return null;
        }

        var jellZombie = UniversalPool.current.GiveMeObject(PooledObject.JellZombie);
        // Jell zombies spawn only from the down side.
        jellZombie.transform.position = downSpawnPosPoints[Random.Range(0, downSpawnPosPoints.Count)].position;

        StartCoroutine("JellZombie");
    }


    /// <summary>
    /// Spawns a line of ten gerd zombies, each on an unused row from gerdBound. Each zombie keeps
    /// the x its pooled object already had, and there is a gap of 0.1 to 1s between zombies.
    /// </summary>
    IEnumerator SpawnGerdZombie()
    {
        if (debug)
            print(" gerd");
        AudioManager.current.Play("Alert", this);

        // a list of free values
        List<float> notUsedBounds = new List<float>(gerdBound);
        //input the count we need
        int count = 10;

        // A count larger than the list would exhaust notUsedBounds and make the random index
        // invalid.
        if(count > gerdBound.Count)
        {
            Debug.LogError("count should be less or equal to gerdbound count");
        }


        float randomTime = 0.5f;
        for (int i = 0; i < count; i++)
        {
            //give gerd To him
            var gerdZombie = UniversalPool.current.GiveMeObject(PooledObject.GerdZombie);
            //random index
            int index = Random.Range(0, notUsedBounds.Count);
            //give value just on spicific index
            gerdZombie.transform.position = new Vector3(gerdZombie.transform.position.x, notUsedBounds[index]);
            //remove that index from our list
            notUsedBounds.Remove(notUsedBounds[index]);
            //every time we spawn wait for just few moment
            randomTime = Random.Range(.1f, 1);
            // The float Random.Range includes both ends, so the gap is between 0.1s and 1s.
            yield return new WaitForSeconds(randomTime);
        }

        // Regular spawning was stopped by GerdOrRain, apart from GerdOrRain itself, and restarts
        // here without the start delay. This restart also starts a new GerdOrRain. A boss wave
        // that stopped spawning meanwhile, or a boss fight, keeps it stopped.
        if (!spawningStoppedForBoss && GameFlow.current.currentState == GameState.EnemyAttacking)
            StartCoroutine("StartEnemySpawning", false);
    }

    /// <summary>
    /// Shows the warning, waits 1s, then drops 40 dive zombies at 0.1s intervals, so the rain lasts
    /// about 5s in total.
    /// </summary>
    IEnumerator DiveZombieRain()
    {
        // DiveZombieWarning
        AudioManager.current.Play("Alert", this);

        // The warning is instantiated only on the first rain and reactivated on later ones.
        if (InstantiatedDiveZombieWarning == null)
        {
            InstantiatedDiveZombieWarning = Instantiate(diveZombieRainWarning);
        }
        else
        {
            InstantiatedDiveZombieWarning.SetActive(true);
        }

        //wait for couple moment befor it realy started
        float rainDelay = 1f;
        // Gives the player a moment to see the warning before the first zombie lands.
        yield return new WaitForSeconds(rainDelay);
        //40 zombie spawn
        for (int i = 0; i < 40; i++)
        {
            //give dive to
            var diveZombie = UniversalPool.current.GiveMeObject(PooledObject.DiveZombie);
            //spawn one zombie in torch when four zombie spawned
            if (i % 5 == 0)
            {
                // Every fifth zombie (i = 0, 5, up to 35) lands on the player, 8 in total. The
                // other 32 land at random x from -7 to 7 and y from -3 to 5.
                diveZombie.transform.position = Player.transform.position;
            }
            //otherwase spwan randomly on grass
            else
            {
                //move to posotion
                diveZombie.transform.position = new Vector3(Random.Range(-7f, 7f), Random.Range(-3f, 5f));
            }
            //wait time to spawn next one
            yield return new WaitForSeconds(0.1f);
        }
        //desactive Warning
        InstantiatedDiveZombieWarning.SetActive(false);
        //if it finished restart enemy spawn, unless a boss wave or fight keeps it stopped
        if (!spawningStoppedForBoss && GameFlow.current.currentState == GameState.EnemyAttacking)
            StartCoroutine("StartEnemySpawning", false);
    }

    /// <summary>
    /// Fires once per cycle and does not restart itself. The next GerdOrRain comes from the
    /// StartEnemySpawning call at the end of the rain or gerd line it chooses.
    /// </summary>
    IEnumerator GerdOrRain()
    {
        yield return new WaitForSeconds(gerdAndRainSpawnDelay);

        // Outside EnemyAttacking (boss or level transition) it ends with no event, and
        // ChangeEnvironment later starts a new one.
        if (GameFlow.current.currentState == GameState.EnemyAttacking)
        {
            StopEnemySpawning(false);
            // Waits, checking once a second, until no active EnemyDeath object is found, so the
            // event starts on a cleared field.
            while (FindObjectOfType<EnemyDeath>())
            {
                yield return new WaitForSeconds(1);
            }
        }
        else
        {
            yield break;
        }

        // Equal 50/50 chance between a dive rain and a gerd line.
        int index = Random.Range(0, 2);
        switch (index)
        {
            case 0:
                StartCoroutine("DiveZombieRain");
                break;
            case 1:
                StartCoroutine("SpawnGerdZombie");
                break;
        }
    }

    /// <summary>
    /// Same spawner pattern as the others, using diveSpawnDelay, with each dive zombie placed on
    /// the player.
    /// </summary>
    IEnumerator DiveZombie()
    {
        yield return new WaitForSeconds(diveSpawnDelay);

        SpawnDiveZombie();

        StartCoroutine("DiveZombie");
    }
    #endregion
}
