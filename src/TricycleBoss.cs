/*
 * Slides in from x = -15, then keeps three endless loops going: a vertical bob, a rope throw cycle
 * and scooter zombie waves that grow by one every ten seconds. Throwing starts only when the entry
 * tween completes. Scooters come from the boss's own pool list, and the looping "Tricycle" sound
 * plays until the boss is destroyed.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public class TricycleBoss : MonoBehaviour
{
    [SerializeField] GameObject Rope = null;
    [SerializeField] GameObject RopeGFX = null;
    Animator animator;
    private float throwDelay = 1f;
    int throwAnim = Animator.StringToHash("Throw");
    int idleAnim = Animator.StringToHash("Idle");
    float countIncrementDelay = 10f;
    float scooterSpawnDelay = 2f;
    int scooterCount = 1;

    [Header("Scooter Zombie")]
    [SerializeField] GameObject scooterZombie = null;
    [SerializeField] List<GameObject> scooterZombiePool = null;

    
    // Start is called before the first frame update
    void Start()
    {
        Rope.SetActive(false);
        animator = GetComponentInChildren<Animator>();
        float sceneY = transform.position.y;
        // From starts the tween at (-15, 0, 0) and ends it at the placed position; OnComplete then
        // begins throwing.
        transform.DOMove(transform.position, 1).From(new Vector3(-15, 0)).OnComplete(StartRopeThrowing);
        // The 1 s delay lets the entry tween finish before the endless 1-unit yoyo bob starts, so
        // the two moves never fight over the Y axis; it bobs from the scene height.
        transform.DOMoveY(sceneY + 1, 3).SetDelay(1).SetLoops(-1, LoopType.Yoyo).SetEase(Ease.Linear);
        StartCoroutine("SpawnScooter");
        StartCoroutine("IncrementScooterCount");

        AudioManager.current.Play("Tricycle", this, false, false);
    }

    private void StartRopeThrowing()
    {
        // A throw loop already running is stopped first, so only one ever runs.
        StopCoroutine("ThrowRope");
        StartCoroutine("ThrowRope");
    }

    /// <summary>
    /// Repeated calls never stack throw loops, because StartRopeThrowing stops a running one first.
    /// </summary>
    public void StopRopeThrowingForAMoment()
    {
        StopCoroutine("ThrowRope");
        RopeGFX.SetActive(true);
        float delay = 2;
        Invoke("StartRopeThrowing", delay);
    }

    IEnumerator ThrowRope()
    {
        animator.Play(idleAnim);
        yield return new WaitForSeconds(throwDelay);
        animator.Play(throwAnim);
        RopeGFX.SetActive(false);
        CicleRopeThrow();
        // Polls each frame until no active Rope component remains in the scene, which ends this
        // throw.
        while (FindObjectOfType<Rope>())
        {
            yield return null;
        }// wait for rope to be done
        RopeGFX.SetActive(true);
        // Restarting by name keeps each new run stoppable with StopCoroutine("ThrowRope").
        StartCoroutine("ThrowRope");
    }

    void CicleRopeThrow()
    {
        Rope.SetActive(true);
    }

    IEnumerator SpawnScooter()
    {
        yield return new WaitForSeconds(scooterSpawnDelay);
        // A wave waits two seconds, then polls every second while any active EnemyMove exists; a
        // wave at 25 s spawns three, since the count rose at 10 s and 20 s.
        while (FindObjectOfType<EnemyMove>())
        {
            yield return new WaitForSeconds(1);
        }
        for(int i=0; i<scooterCount; i++)
        {
            PoolScooterZombie().transform.position = new Vector3(-15, Random.Range(-5f, 5f), 0);
        }
        StartCoroutine("SpawnScooter");
    }

    GameObject PoolScooterZombie()
    {
        // Reuses the first inactive zombie in list order; the list grows only when none is free.
        foreach (GameObject zombie in scooterZombiePool)
        {
            if (!zombie.activeInHierarchy)
            {
                zombie.SetActive(true);
                return zombie;
            }
        }
        GameObject pooledZombie = Instantiate(scooterZombie);
        scooterZombiePool.Add(pooledZombie);
        return pooledZombie;
    }

    IEnumerator IncrementScooterCount()
    {
        yield return new WaitForSeconds(countIncrementDelay);
        scooterCount++;
        StartCoroutine("IncrementScooterCount");
    }

    public void killAllScooterZombies()
    {
        foreach (GameObject zombie in scooterZombiePool)
        {
            if (!zombie.activeInHierarchy)
                Destroy(zombie, 1);
            else
            { 
                // Active ones get the death call first; every entry, active or not, is destroyed
                // after one second.
                zombie.GetComponent<EnemyDeath>().Death(true, true);
                Destroy(zombie, 1);
            }
        }
    }

    private void OnDestroy()
    {
        AudioManager.current.Stop("Tricycle");
    }
}
