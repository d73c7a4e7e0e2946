/*
 * Zombie group that enters from x -13 to its first position over 2s, then creeps to x 15 and
 * disables itself on arrival. On every enable it reactivates each follower with its
 * FollowThePlayer switched off. Update turns a follower on once the player is no more than 5 units
 * ahead of it in x. Every 2 seconds the crowd disables itself if no follower object is active.
 * KillAllCrowd kills each listed EnemyDeath 0.1s apart without counting kills, then disables the
 * crowd after 1 more second.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public class ZombieCrowd : MonoBehaviour
{
    [Header("Variables")]
    float enteranceDuration = 2;
    float enteranceFromThisXFar = -13;
    float forwardMoveDuration = 60;
    float xFollowRange = 5;
    float checkForNoZombieRate = 2;

    [Header("Drag Manually!")]
    [SerializeField] List<EnemyDeath> zombiesDeath;
    [SerializeField] FollowThePlayer[] followPlayerScripts;

    Transform playerTransform;
    Vector2 initialPos = new Vector2(0, 0);
    void OnEnable()
    {
        foreach (FollowThePlayer followScript in followPlayerScripts)
        {
            followScript.gameObject.SetActive(true);
            followScript.enabled = false;
        }

        // Records the first position only once, and later enables reuse it. A crowd placed exactly
        // at (0,0) re-reads its position each time.
        if (initialPos == Vector2.zero)
        {
            initialPos = transform.position;
        }

        // Removes tweens left from an earlier activation so two moves don't fight.
        transform.DOKill();

        transform.DOMoveX(initialPos.x, enteranceDuration).From(enteranceFromThisXFar);

        // 60 seconds to reach x 15, then the crowd disables.
        transform.DOMoveX(15, forwardMoveDuration).SetDelay(enteranceDuration).OnComplete(DisableCrowd);

        // Stops the previous repeating check before starting a new one, which first runs
        // immediately.
        CancelInvoke();
        InvokeRepeating("IfNoZombieDisable", 0, checkForNoZombieRate);
    }


    void Start()
    {
        if (zombiesDeath.Count == 0)
        {
            Debug.Log("PLease Drag And Drop ZombieDeath Scripts");
        }

        if (followPlayerScripts.Length == 0)
        {
            Debug.Log("PLease Drag And Drop FollowPlayer Scripts");
        }


        playerTransform = Refrences.current.player.transform;
    }

    void Update()
    {
        foreach (FollowThePlayer followScript in followPlayerScripts)
        {
            if (followScript == null)
            {
                continue;
            }
            // Example: player x 3 and follower x -1 gives 4, so the follower starts chasing. A
            // follower at -4 gives 7 and waits. Followers ahead of the player give negative values
            // and chase at once, and none is switched off here.
            if (playerTransform.position.x - followScript.transform.position.x <= xFollowRange)
            {
                followScript.enabled = true;
            }
        }

    }

    void IfNoZombieDisable()
    {
        int zombieCount = 0;

        foreach (FollowThePlayer followScript in followPlayerScripts)
        {

            if (followScript.gameObject.activeInHierarchy)
            {
                zombieCount++;
            }
        }

        if (zombieCount == 0)
        {
            DisableCrowd();
        }
    }


    void DisableCrowd()
    {
        gameObject.SetActive(false);
    }



    public void KillAllCrowd()
    {
        StartCoroutine("CrowdDestroy");
    }

    IEnumerator CrowdDestroy()
    {

        float eachZombieDeathDelay = .1f;
        foreach (EnemyDeath enemyDeath in zombiesDeath)
        {
            if (enemyDeath == null)
            {
                continue;
            }
            // false keeps these deaths out of the kill counter.
            enemyDeath.Death(false);

            yield return new WaitForSeconds(eachZombieDeathDelay);
        }

        float delay = 1;
        yield return new WaitForSeconds(delay);

        // The crowd disables itself after every death has been spaced out and the extra 1 second
        // delay has passed.
        DisableCrowd();
    }
}
