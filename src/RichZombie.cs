/*
 * Enemy that pays out coins on contact. Each frame it checks the distance to the player, and the
 * first time the player is within 0.8 units it plays a sound and the death animation, adds 20
 * coins and deactivates itself 0.7 seconds later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class RichZombie : MonoBehaviour
{
    private bool hasReached;

    private float minimumDistance = 0.8f;
    private int coinValue = 20;
    Transform playerTransform;
    Animator animator;
    int deathAnimHash = Animator.StringToHash("Death");

    PlayerWallet wallet;

    private void OnEnable()
    {
        // Resetting the flag on enable lets the object pay out again after it is reactivated.
        hasReached = false;
    }


    private void Start()
    {
        playerTransform = Refrences.current.player.transform;
        wallet = FindObjectOfType<PlayerWallet>();
        animator = GetComponentInChildren<Animator>();
    }

    void Update()
    {
        if (Vector2.Distance(playerTransform.position, transform.position) <= minimumDistance)
            if (!hasReached)
            {
                hasReached = true;
                AudioManager.current.Play("Buy", this);
                StartCoroutine("OnReach");
            }
    }

    private IEnumerator OnReach()
    {
        animator.Play(deathAnimHash);
        wallet.AddCoin(coinValue, false, true);
        yield return new WaitForSeconds(0.7f);
        gameObject.SetActive(false);
    }
}
