/*
 * Extends enemy death for the jelly zombie. After the base death runs, a stuck player is released
 * by raising OnUnStucked. The base is always asked to play its sound, whatever playSound says.
 */
using UnityEngine;

public class JellZombieDeath : EnemyDeath
{
    private PlayerStuck stuckInJelly;
    public override void Awake()
    {
        base.Awake();
        stuckInJelly = FindObjectOfType<PlayerStuck>();
    }
    public override void Death(bool thisWayOfDeathIsCountedInKillCounter = true, bool playSound = true)
    {
        if (disableThisScriptOnDeath == null) Debug.LogWarning("please drag jell zombie script");
        base.Death(thisWayOfDeathIsCountedInKillCounter, true);

        if(stuckInJelly.stucked) stuckInJelly.OnUnStucked?.Invoke();
    }
}
