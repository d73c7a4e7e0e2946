/*
 * Spawns pooled baby boxes, hug zombies and rich zombies at x = 10 and a random y between -2.5 and
 * 2.5, each on its own self-restarting coroutine. A fourth coroutine re-evaluates itemSpawnTime
 * every two seconds. The flag is true only while the state is EnemyAttacking and no GerdZombie or
 * DiveZombie exists. Each spawner waits frame by frame for the flag, then waits its own delay,
 * spawns, and starts itself again.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ItemSpawner : MonoBehaviour
{
    //Cahced
    private Babies playerBabies;

    private float xSpawnPos = 10f; //cached x spawn position
    private WaitForSeconds freeHugSpawnDelay = new(130f); //Wait for before spawning next baby box
    private WaitForSeconds richZombieSpawnDelay = new(60f);
    private WaitForSeconds babySpawnDelay = new(20f);

    private WaitForSeconds itemSpawnTimeDelay = new(2);
    private bool itemSpawnTime;

    private void Awake()
    {
        playerBabies = FindObjectOfType<Babies>();
    }

    private void Start()
    {
        StartCoroutine(nameof(SpawnBabyBox));
        StartCoroutine(nameof(SpawnFreeHug));
        StartCoroutine(nameof(SpawnRichZombie));
        StartCoroutine(nameof(CheckIsSpawnTime));
    }

    private IEnumerator CheckIsSpawnTime()
    {
        yield return itemSpawnTimeDelay;

        itemSpawnTime = GameFlow.current.currentState == GameState.EnemyAttacking && !FindObjectOfType<GerdZombie>() && !FindObjectOfType<DiveZombie>();
        StartCoroutine(nameof(CheckIsSpawnTime));
    }

    //Spawns Baby Boxes
    IEnumerator SpawnBabyBox()
    {
        //wait untill the bosses are killed before spawning items
        while (!itemSpawnTime)
        {
            yield return null;    
        }
        // The flag is checked only before this delay, so an item still spawns if a boss appears
        // during the wait.
        yield return babySpawnDelay;

        //check if you have max amount of baby, then Dont spawn
        if (playerBabies.babyCount < 7)
        {
            // With seven or more babies this round spawns nothing, but the loop still restarts.
            UniversalPool.current.GiveMeObject(PooledObject.Baby).transform.position = new Vector2(xSpawnPos, UnityEngine.Random.Range(-2.5f, 2.5f));
        }

        StartCoroutine(nameof(SpawnBabyBox));
    }

    //Spawns FreeHug Zombie
    IEnumerator SpawnFreeHug()
    {
        while (!itemSpawnTime)
        {
            yield return null;
        }
        yield return freeHugSpawnDelay;
        UniversalPool.current.GiveMeObject(PooledObject.HugZombie).transform.position = new Vector2(xSpawnPos, UnityEngine.Random.Range(-2.5f, 2.5f));

        StartCoroutine(nameof(SpawnFreeHug));
    }

    IEnumerator SpawnRichZombie()
    {
        while (!itemSpawnTime)
        {
            yield return null;
        }
        yield return richZombieSpawnDelay;
        UniversalPool.current.GiveMeObject(PooledObject.RichZombie).transform.position = new Vector2(xSpawnPos, UnityEngine.Random.Range(-2.5f, 2.5f));

        StartCoroutine(nameof(SpawnRichZombie));
    }
}
