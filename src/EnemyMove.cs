/*
 * Moves a pooled enemy toward the player through a small state machine. One frame after enable,
 * InitialConfiguration resets speeds from EnemyProperties and picks the first state: Rush if the
 * enemy is at or right of the player's x (within 0.1), Follow otherwise. Rush travels in a
 * straight line toward the player's position at spawn, re-aiming whenever it gets within one unit,
 * until the enemy passes the player; Recede then keeps that direction while slowing and hands over
 * to Follow at zero speed. Every move is scaled by speedFactor, which HalfTheSpeed halves for two
 * seconds, and by the shared UniversalSpeed multiplier.
 */
using DG.Tweening;
using System.Collections;
using UnityEngine;

public class EnemyMove : MonoBehaviour
{
    [SerializeField]
    private EnemyProperties Properties;

    #region State
    [Header("State")]
    EnemyState currentState;
    /// <summary>
    /// idle and Dead have no case in Update's switch, so an enemy in them stands still and only
    /// turns to face the target.
    /// </summary>
    private enum EnemyState
    {
        idle , Recede , Rush , Follow , Dead
    }
    #endregion

    #region Components
    [Header("Components")]
    SpriteRenderer spriteRenderer;
    UniversalSpeed universalSpeed;
    #endregion
    
    #region Positions
    [Header("Positions")]
    Transform targetTransfrom;
    Vector2 startPos , targetInitialPos;
    Vector2 rushVector = Vector2.zero;
    #endregion

    #region Speed
    [Header("Speed")]
    float speedFactor = 1;
    float backwardMoveSpeedOffset =1.5f;
    float followSpeed , currentFollowSpeed;
    float halfSpeedDuration =2f;
    #endregion

    #region Speed Increase Rate
    [Header("Speed Increase Rate")] 
    float recedeSpeedIncreaseRate = 3;
    float currentFollowSpeedIncreaseRate = 5;
    #endregion

    float rushSpeed;
    
    public bool speedIsHalf;

    DeathEvent playerDeathEvent;

    #region Unity Callbacks
    private void Start()
    {
        targetTransfrom = Refrences.current.player.transform;
        spriteRenderer = GetComponentInChildren<SpriteRenderer>();
        universalSpeed = UniversalSpeed.current;
    }

    private void OnEnable()
    {
        StartCoroutine("InitialConfiguration");
    }
    IEnumerator InitialConfiguration()
    {
        // Waits one frame, so startPos and the first state use where the enemy is one frame after
        // being enabled.
        yield return null;
        targetTransfrom = Refrences.current.player.transform;
        followSpeed = Properties.followSpeed;
        currentFollowSpeed = 0;
        speedFactor = 1;
        speedIsHalf = false;
        rushSpeed = Properties.rushSpeed;
        startPos = transform.position;
        rushVector = Vector2.zero;
        SetInitialeState();
        SetInitialeRushPos();

        yield return new WaitForSeconds(0.5f);
        // The integer Range excludes 7, so one of Zombie1 to Zombie6 plays.
        string soundName = "Zombie" + Random.Range(1, 7).ToString();
        AudioManager.current.Play(soundName , this);
    }

    private void Update()
    {
        switch (currentState)
        {
            case EnemyState.Rush:
                Rush();
                break;
            case EnemyState.Recede:
                Recede();
                break;
            case EnemyState.Follow:
                Follow();
                break;
            default:
                break;
        }

        SetZombieFaceing();
    }
    #endregion
    bool IsEnemyInFrontOfPlayer()
    {
        Vector2 thisPos = transform.position;
        Vector2 playerPos = targetTransfrom.position;
        
        // "In front" means at most 0.1 left of the player: enemy at x = -0.05, player at 0 gives
        // -0.05 >= -0.1, so true.
        if (thisPos.x - playerPos.x >= -.1f)
            return true;
        else
            return false;
    }
    private void SetZombieFaceing()
    {
        if (!targetTransfrom.gameObject.activeInHierarchy)
            return;

        if (IsEnemyInFrontOfPlayer())
        {
            if (spriteRenderer == null)
                return;

            spriteRenderer.flipX = true;
        }
        else
        {
            if (spriteRenderer == null)
                return;

            spriteRenderer.flipX = false;
        }
    }
    #region Initial State And Positions
    private void SetInitialeState()
    {
        if (IsEnemyInFrontOfPlayer())
            currentState = EnemyState.Rush;
        else
            currentState = EnemyState.Follow;
    }
    private void SetInitialeRushPos()
    {
        startPos = transform.position;
        targetInitialPos = targetTransfrom.position;
    }
    #endregion
    #region Rush Recede And Follow
    private void Rush()
    {
        // A zero vector marks that no direction is chosen yet; InitialConfiguration resets it on
        // each spawn.
        if (rushVector == Vector2.zero)
        {
            rushVector = (targetInitialPos - (Vector2)transform.position).normalized;
        }

        transform.position += (Vector3)rushVector * rushSpeed * speedFactor * universalSpeed.uinversalEnemySpeed * Time.deltaTime;

        // Within 1 unit of the aim point, the aim moves to the player's current position and the
        // direction is recomputed.
        if (Vector2.Distance(transform.position, targetInitialPos) < 1.0f)
        {
            targetInitialPos = targetTransfrom.transform.position;
            rushVector = (targetInitialPos - (Vector2)transform.position).normalized;
        }

        // Once the enemy is more than 0.1 left of the player the rush ends and the enemy starts to
        // slow down.
        if (!IsEnemyInFrontOfPlayer())
        {
            currentState = EnemyState.Recede;
        }
    }
    private void Recede()
    {
        // Speed falls by 3 per second: a rushSpeed of 6 reaches zero after 2 seconds and the enemy
        // switches to Follow.
        rushSpeed -= Time.deltaTime  * recedeSpeedIncreaseRate ;
        transform.Translate(rushVector * rushSpeed * speedFactor * universalSpeed.uinversalEnemySpeed * Time.deltaTime);


        if (rushSpeed <= 0)
        {
            currentState = EnemyState.Follow;
        }
    }
    private void Follow()
    {
        // Follow speed ramps up by 5 per second up to followSpeed, from zero on each spawn.
        if (currentFollowSpeed < followSpeed)
        {
            currentFollowSpeed += Time.deltaTime * currentFollowSpeedIncreaseRate;
        }

        Vector3 direction = (targetTransfrom.position - transform.position).normalized;
        // Moves 1.5 times faster while at or right of the player, on top of the ramped follow
        // speed.
        transform.Translate((direction) * currentFollowSpeed * (IsEnemyInFrontOfPlayer()? backwardMoveSpeedOffset : 1)* speedFactor * universalSpeed.uinversalEnemySpeed * Time.deltaTime);
    }
    #endregion

    public void HalfTheSpeed()
    {
        // Repeated calls during a slowdown neither stack nor extend it.
        if (speedIsHalf)
            return;
        StartCoroutine("HalfSpeedRoutine");
    }

    IEnumerator HalfSpeedRoutine()
    {
        speedFactor = .5f;
        speedIsHalf = true;
        yield return new WaitForSeconds (halfSpeedDuration);
        speedFactor = 1;
        speedIsHalf = false;
    }
    public void ChangeTarget(Transform target)
    {
        // Redirects Follow, facing and re-aiming to another transform; the next
        // InitialConfiguration points it back at the player.
        targetTransfrom = target;
    }
}
