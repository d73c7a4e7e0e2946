/*
 * Each cycle waits delay seconds, then places mineCount mines in turn. When there are several
 * mines, each is nudged vertically by a random amount up to 1, with a further 0.2 s between them.
 * Upgrade, run once in Awake, picks the delay and count for each level.
 */
using System.Collections;
using UnityEngine;

/// <summary>
/// Upgradable helper that drops pooled mines at its own position on a repeating timer; at full level
/// each mine is a new fullLevelMine.
/// </summary>
public class MineDropper : MonoBehaviour,IUpgradable
{
    [SerializeField] GameObject fullLevelMine;

    /// <summary>
    /// Stays zero until Upgrade runs in Awake, which happens before OnEnable starts the loop.
    /// </summary>
    float delay = 0;

    int mineCount;

    public int level;

    [SerializeField] bool  fullLevel;

    private void Awake()
    {
        Upgrade();
    }

    private void OnEnable()
    {
        StartCoroutine(nameof(DropMine));
    }


     IEnumerator DropMine()
    {

        yield return new WaitForSeconds(delay);

         for (int i = 0; i < mineCount; i++)
        {
             GameObject go = fullLevel ? Instantiate(fullLevelMine) : UniversalPool.current.GiveMeObject(PooledObject.Mine);

             go.transform.position = transform.position;

             // A single mine stays exactly on this position, with no extra wait.
             if (mineCount > 1)
             {
                 go.transform.position = new Vector3(go.transform.position.x, go.transform.position.y + Random.Range(1f, -1f));
                 float additionalDelayofSpawnmine= .2f;
                 // Example at level 5: a 1 s delay plus four 0.2 s gaps makes each cycle about 1.8
                 // s.
                 yield return new WaitForSeconds(additionalDelayofSpawnmine);
             }
        }

        // Restarts itself for the next cycle.
        StartCoroutine(nameof(DropMine));

    }

    public void Upgrade()
    {
        level++;

        // Levels above 6 keep the level 6 settings.
        switch (level)
        {
            case 1:
                delay = 3f;
                mineCount = 1;
                break;
            case 2:
                delay = 2.5f;
                mineCount = 1;
                break;
            case 3:
                delay = 2.5f;
                mineCount = 2;
                break;
            case 4:
                delay = 2f;
                mineCount = 2;
                break;
            case 5:
                delay = 1f;
                mineCount = 4;
                break;
            case 6:
                delay = .9f;
                mineCount = 4;
                // From here on, mines are instantiated from the prefab instead of taken from the
                // pool.
                fullLevel = true;
                print("Full leveled");
                break;
            default:
                break;
        }
    }
}
