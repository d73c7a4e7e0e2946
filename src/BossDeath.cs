/*
 * Boss-specific enemy death. Start may switch to the boss play area, records starting health as
 * the health bar's denominator and shows the boss bar. Each hit runs the base damage logic and
 * then shrinks the bar by damage as a fraction of that starting health. Death returns early if
 * isDead is already set. Otherwise it restores the boundary, switches the game state, pays coins,
 * kills any crowd, hides the bar, runs the base death, and destroys this object or its parent
 * after half a second.
 */
using UnityEngine;
using UnityEngine.Events;

public class BossDeath : EnemyDeath
{

    float takkenDamageOnExplode = 20;
    float fullHealth;
    [SerializeField] bool changeBoundry;
    [Tooltip("set this manully true , if script is attached to child Object of boss not the main game object")]
    [SerializeField] bool thisScriptIsAttachedToChildObject;

    [SerializeField] UnityEvent onDeath;
    public virtual void Start()
    {
        if(changeBoundry)
        {
            Boundary.current.SetToBossBoundry();
        }


        // Captured once in Start, so the ratio uses starting health. For example, a 20 damage hit
        // on a 400 health boss removes 0.05 of the bar.
        fullHealth = health;

        UIManager.current.bossHealthBar.gameObject.SetActive(true);

    }

    public override void TakeDamage(float damage)
    {
        base.TakeDamage(damage);

        BossHealthBar.current.ReduceHealthBar(damage / fullHealth);
    }
    public override void Death(bool thisWayOfDeathIsCountedInKillCounter = true, bool playSound = true)
    {
        // A hit leaving under one health kills; one more before the boss is gone must not pay or
        // move the level again.
        if (isDead)
            return;

        onDeath?.Invoke();

        if (changeBoundry)
        {
            Boundary.current.SetToNormalBoundry();
        }

        GameFlow.current.ChangeGameState(this, GameState.BossDeath);

        FindObjectOfType<PlayerWallet>().AddCoin(coinValue);
        FindObjectOfType<ZombieCrowd>()?.KillAllCrowd();
        UIManager.current.ToggleUIMemberEnable(UIManager.current.bossHealthBar, false);

        // The boss-only side effects run before the shared death logic.
        base.Death(thisWayOfDeathIsCountedInKillCounter, playSound);

        if(thisScriptIsAttachedToChildObject)
        {
            if(transform.parent.gameObject == null)
            {
                Debug.LogWarning("Parent is null, but you have set the destroy on parent object");
            }
            // Destroying the parent also removes this child. The return prevents a second Destroy
            // on this object.
            Destroy(transform.parent.gameObject, .5f);
            return;
        }
        Destroy(gameObject, .5f);


    }



}
