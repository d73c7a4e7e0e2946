/*
 * Keeps one scene-wide pool that hands out reusable instances by PooledObject kind. GiveMeObject
 * maps each kind to a prefab and its list, and PoolOperation reactivates the first inactive entry
 * or instantiates a new one and keeps it. Objects return to the pool by being deactivated
 * elsewhere, so lists only grow. Callers reach it through current, which Awake sets.
 */
using System.Collections.Generic;
using UnityEngine;

public class UniversalPool : MonoBehaviour // universal pool that is singleton store all commen pooled objects and gave to any other gameobjects
{
    [Header("Singleton")]
    public static UniversalPool current;

    /// <summary>
    /// Each prefab is paired with the list of matching name in GiveMeObject; an unset prefab only
    /// shows up as an error once its list has no inactive entry left.
    /// </summary>
    [Header("Objects Refrence")]
    [SerializeField] GameObject bullet = null;
    [SerializeField] GameObject lazerBullet = null;
    [SerializeField] GameObject explosiveBullet = null;
    [SerializeField] GameObject chaosBullet = null;
    [SerializeField] GameObject arrow = null;
    [SerializeField] GameObject coin = null;
    [SerializeField] GameObject baby = null;
    [SerializeField] GameObject lostBaby = null;
    [SerializeField] GameObject hugZombie = null;
    [SerializeField] GameObject richZombie = null;

    [Header("Zombies")]
    [SerializeField] GameObject thinZombie = null;
    [SerializeField] GameObject jellZombie = null;
    [SerializeField] GameObject diveZombie = null;
    [SerializeField] GameObject gerdZombie = null;
    [SerializeField] GameObject birdZombie = null;
    [SerializeField] GameObject thugZombie = null;
    [SerializeField] GameObject sheepZombie = null;
    [SerializeField] GameObject smokeZombie = null;
    [SerializeField] GameObject scooterZombie = null;

    [Header("AttackItems")]
    [SerializeField] GameObject molotov = null;
    [SerializeField] GameObject egg = null;
    [SerializeField] GameObject spike = null;
    [SerializeField] GameObject ball = null;
    [SerializeField] GameObject mine = null;
    [SerializeField] GameObject missile = null;
    [SerializeField] GameObject lightning = null;
    [SerializeField] GameObject bruce = null;
    [SerializeField] GameObject devoted = null;

    [Header("Visuals")]
    [SerializeField] GameObject explotionObject = null;

    [Header("Objects Pools")]
    [SerializeField] List<GameObject> bulletList = null;
    [SerializeField] List<GameObject> lazerBulletList = null;
    [SerializeField] List<GameObject> explosiveBulletList = null;
    [SerializeField] List<GameObject> chaosBulletList = null;
    [SerializeField] List<GameObject> arrowList = null;
    [SerializeField] List<GameObject> coinList = null;
    [SerializeField] List<GameObject> babyList = null;
    [SerializeField] List<GameObject> lostBabyList = null;
    [SerializeField] List<GameObject> hugZombieList = null;
    [SerializeField] List<GameObject> richZombieList = null;
    [SerializeField] List<GameObject> thinZombieList = null;
    [SerializeField] List<GameObject> jellZombieList = null;
    [SerializeField] List<GameObject> diveZombieList = null;
    [SerializeField] List<GameObject> gerdZombieList = null;
    [SerializeField] List<GameObject> birdZombieList = null;
    [SerializeField] List<GameObject> thugZombieList = null;
    [SerializeField] List<GameObject> sheepZombieList = null;
    [SerializeField] List<GameObject> smokeZombieList = null;
    [SerializeField] List<GameObject> scooterZombieList = null;

    [SerializeField] List<GameObject> molotovList = null;
    [SerializeField] List<GameObject> eggList = null;
    [SerializeField] List<GameObject> spikeList = null;
    [SerializeField] List<GameObject> ballList = null;
    [SerializeField] List<GameObject> mineList = null;
    [SerializeField] List<GameObject> missileList = null;
    [SerializeField] List<GameObject> lightningList = null;
    [SerializeField] List<GameObject> bruceList = null;
    [SerializeField] List<GameObject> devotedList = null;

    [SerializeField] List<GameObject> explotionObjectList = null;



    private void Awake()
    {
        // A later copy destroys its whole GameObject; a destroyed previous instance compares equal
        // to null under Unity's overloaded operator, so a fresh pool in a newly loaded scene takes
        // over.
        if (current != null && current != this)
        {
            Destroy(gameObject);
            return;
        }
        current = this;
    }

    /// <summary>
    /// Example: with both coinList entries active, two Coin requests create a third and then a
    /// fourth copy, unless one was deactivated in between.
    /// </summary>
    public GameObject GiveMeObject(PooledObject requestedObject)
    {
        switch (requestedObject)
        {
            // Each case pairs one enum value with one prefab and its list; a value with no case
            // falls to default.
            case PooledObject.Bullet:
                return PoolOperation(bullet, bulletList);

            case PooledObject.LazerBullet:
                return PoolOperation(lazerBullet, lazerBulletList);
            case PooledObject.ExplosiveBullet:
                return PoolOperation(explosiveBullet, explosiveBulletList);
            case PooledObject.Chaos:
                return PoolOperation(chaosBullet, chaosBulletList);
            case PooledObject.Arrow:
                return PoolOperation(arrow, arrowList);
            case PooledObject.Coin:
                return PoolOperation(coin, coinList);
            case PooledObject.Baby:
                return PoolOperation(baby, babyList);
            case PooledObject.LostBaby:
                return PoolOperation(lostBaby, lostBabyList);
            case PooledObject.HugZombie:
                return PoolOperation(hugZombie, hugZombieList);
            case PooledObject.RichZombie:
                return PoolOperation(richZombie, richZombieList);
            case PooledObject.ThinZombie:
                return PoolOperation(thinZombie, thinZombieList);
            case PooledObject.JellZombie:
                return PoolOperation(jellZombie, jellZombieList);
            case PooledObject.DiveZombie:
                return PoolOperation(diveZombie, diveZombieList);
            case PooledObject.GerdZombie:
                return PoolOperation(gerdZombie, gerdZombieList);
            case PooledObject.BirdZombie:
                return PoolOperation(birdZombie, birdZombieList);
            case PooledObject.ThugZombie:
                return PoolOperation(thugZombie, thugZombieList);
            case PooledObject.SheepZombie:
                return PoolOperation(sheepZombie, sheepZombieList);
            case PooledObject.SmokeZombie:
                return PoolOperation(smokeZombie, smokeZombieList);
            case PooledObject.ScooterZombie:
                return PoolOperation(scooterZombie, scooterZombieList);
            case PooledObject.Molotov:
                return PoolOperation(molotov, molotovList);
            case PooledObject.Egg:
                return PoolOperation(egg, eggList);
            case PooledObject.Spike:
                return PoolOperation(spike, spikeList);
            case PooledObject.Ball:
                return PoolOperation(ball, ballList);
            case PooledObject.Mine:
                return PoolOperation(mine, mineList);
            case PooledObject.Missile:
                return PoolOperation(missile, missileList);
            case PooledObject.Lightning:
                return PoolOperation(lightning, lightningList);
            case PooledObject.Bruce:
                return PoolOperation(bruce, bruceList);
            case PooledObject.Devoted:
                return PoolOperation(devoted, devotedList);
            case PooledObject.ExplotionObject:
                return PoolOperation(explotionObject, explotionObjectList);
            // Returns null after logging; callers that chain .transform directly, as the tutorial
            // does, then throw NullReferenceException.
            default:
                Debug.LogError("No Object Pooled!");
                return null;

        }
    }

    GameObject PoolOperation(GameObject objectToPool, List<GameObject> pool)
    {
        // Takes the first entry in list order that is inactive in the hierarchy, so one whose
        // parent is inactive also counts as free.
        foreach (GameObject searchedObject in pool)
        {
            if (!searchedObject.activeInHierarchy)
            {
                // The object is activated before the caller sets its position, so its OnEnable
                // runs with the old position; DropAnimation waits a frame before reading it.
                searchedObject.SetActive(true);
                return searchedObject;
            }
        }
        // New copies are created at the scene root with the prefab's own position and stay in the
        // list for reuse; with an unset prefab Instantiate throws.
        GameObject pooledObject = Instantiate(objectToPool);
        pool.Add(pooledObject);
        return pooledObject;
    }

}
