/*
 * Gives outside code one entry point to redirect or kill an enemy, whichever movement component it
 * uses. Awake finds the movement and death components among the children and picks a retarget
 * method; ChangeTheTarget forwards the new target to that component, and kill hands over to the
 * death component.
 */
using UnityEngine;

public class RetargetAndKill : MonoBehaviour
{
    private EnemyMove normalZombieMove;
    private FollowThePlayer bossOneThinZombieMove;
    private JellZombie JellZombieMove;
    private EnemyDeath enemyDeath;
    /// <summary>
    /// Serialized so the choice is visible in the inspector, but Awake overwrites it whenever it
    /// finds a movement component.
    /// </summary>
    [SerializeField] private RetargetMethod currentRetargetMethod;

    Transform playerTransform;

    private enum RetargetMethod
    {
        NormalZombie,
        ThinBossOne,
        Jell
    }

    private void Awake()
    {
        JellZombieMove = GetComponentInChildren<JellZombie>();
        bossOneThinZombieMove = GetComponentInChildren<FollowThePlayer>();
        normalZombieMove = GetComponentInChildren<EnemyMove>();
        enemyDeath = GetComponentInChildren<EnemyDeath>();

        // Checked in the order EnemyMove, FollowThePlayer, JellZombie; the first one found wins,
        // so an object carrying several components always uses EnemyMove.
        if (normalZombieMove)
        {
            currentRetargetMethod = RetargetMethod.NormalZombie;
            return;
        }

        if (bossOneThinZombieMove)
        {
            currentRetargetMethod = RetargetMethod.ThinBossOne;
            return;
        }

        if (JellZombieMove)
        {
            currentRetargetMethod = RetargetMethod.Jell;
            return;
        }

        // When none is found, the method keeps whatever value was set in the inspector.
        Debug.Log("None Of them");
    }

    public void ChangeTheTarget(Transform target)
    {
        switch (currentRetargetMethod)
        {
            case RetargetMethod.NormalZombie:
                normalZombieMove.ChangeTarget(target);
                break;

            case RetargetMethod.ThinBossOne:
                bossOneThinZombieMove.ChangeTarget(target);
                break;

            case RetargetMethod.Jell:
                JellZombieMove.ChangeTarget(target);
                break;
        }
    }

    public void kill()
    {
        enemyDeath.Death(false, false);
    }
}
