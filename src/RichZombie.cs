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
        this.hasReached = false;
    }


    private void Start()
    {
        this.playerTransform = Refrences.current.player.transform;
        this.wallet = FindObjectOfType<PlayerWallet>();
        this.animator = GetComponentInChildren<Animator>();
    }

    void Update()
    {
        if (Vector2.Distance(this.playerTransform.position, this.transform.position) <= this.minimumDistance)
            if (!this.hasReached)
            {
                this.hasReached = true;
                AudioManager.current.Play("Buy", this);
                StartCoroutine("OnReach");
            }
    }

    private IEnumerator OnReach()
    {
        this.animator.Play(this.deathAnimHash);
        this.wallet.AddCoin(this.coinValue, false, true);
        yield return new WaitForSeconds(0.7f);
        this.gameObject.SetActive(false);
    }
}
