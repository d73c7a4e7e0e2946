/*
 * Boss that periodically summons a zombie crowd. Awake slides it in along x from -15 over 2s and
 * starts Scream. Each Scream cycle waits while any FollowThePlayer is found, waits 2s the first
 * time and 7s after that, plays the scream animation and sound, and after 1s spawns or reactivates
 * the crowd. One crowd instance is reused for every call and destroyed with the boss.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public class BossOne : MonoBehaviour
{
    [Header("Animation")]
    Animator animator;
    int idleAnimationHash = Animator.StringToHash("Normal");
    int screamingAnimationHash = Animator.StringToHash("Scream");

    float screamAnimationDuration = 2f;
    float firstCrowdCallDelay = 2f;
    float crowdCallDelay = 7f;
    float instantiateDelayAfterCall = 1f;
     bool  firstCall =true;





    [Header("Crowd Call")]
    [SerializeField] GameObject crowdOfZombie;
    GameObject currentCrowd;

    void Awake()
    {
        animator = GetComponentInChildren<Animator>();

        animator.Play(idleAnimationHash);

        // From(-15) starts the boss at x -15 and tweens it to its placed x over 2 seconds.
        transform.DOMoveX(transform.position.x, 2).From(-15f);
        StartCoroutine("Scream");
    }

    IEnumerator Scream()
    {

        // FindObjectOfType skips inactive objects, so the cycle stalls until no active follower
        // remains.
        while (FindObjectOfType<FollowThePlayer>())
        {
            yield return null;
        }

        if(firstCall)
        {
            firstCall = false;
            yield return new WaitForSeconds(firstCrowdCallDelay);
        }
        else
        {
            yield return new WaitForSeconds(crowdCallDelay);

        }

        

        animator.Play(screamingAnimationHash);
        AudioManager.current.Play("Scream", this);

        // PlayAnimations switches back to idle after 2 seconds.
        StartCoroutine("PlayAnimations");


        yield return new WaitForSeconds(instantiateDelayAfterCall);

        PoolTheCrowd();

        // Starts a fresh Scream instead of looping, which repeats the wait, scream and spawn
        // forever.
        StartCoroutine("Scream");
    }

    void PoolTheCrowd()
    {
        if(currentCrowd == null)
        {
            // The first call instantiates the crowd. Later calls reactivate that same instance
            // instead of creating a new one.
            currentCrowd = Instantiate(crowdOfZombie);
        }
        else
        {
            currentCrowd.SetActive(true);
        }
        
       

    }

    IEnumerator PlayAnimations()
    {
        animator.Play(screamingAnimationHash);

        yield return new WaitForSeconds(screamAnimationDuration);

        animator.Play(idleAnimationHash);
    }

    void OnDestroy()
    {
        if (currentCrowd != null)
        {
            Destroy(currentCrowd);
        }


    }
}
