/*
 * Runs a jelly zombie that chases and latches onto the player, then dies when the player breaks
 * free. Update dispatches on currentState: Follow moves toward the target, and Reached runs once
 * to tween onto the player and raise OnJellStucked. Sticked pins the zombie to the player each
 * frame, and Death plays the death animation. The tween callback and the player's OnUnStucked
 * event drive the later state changes. OnEnable resets the per-life fields so a re-enabled zombie
 * starts fresh, and OnDisable restores the player as the target.
 */
using DG.Tweening;
using System.Collections;
using UnityEngine;
using UnityEngine.Rendering;

public class JellZombie : MonoBehaviour
{
    [Header("Animation")]
    private int followAnimHash = Animator.StringToHash("JellFollow");
    private int huntAnimHash = Animator.StringToHash("JellHunt");
    private int deathAnimHash = Animator.StringToHash("JellDeath");

    [Header("States")]
    private ZombieState currentState;
    private enum ZombieState { Follow, Reached, Sticked, Death }

    [Header("Related Components")]
    private Animator animator;
    private SpriteRenderer spriteRenderer;
    private UniversalSpeed universalSpeed;
    private PlayerStuck playerStuckInJell;
    [SerializeField] private EnemyProperties enemyProperties;
    private AutoSetSpriteOrder autoSpriteOrderer;
    private SortingGroup playerSortGroup;
    [SerializeField] private EnemyDeath jellDeath;

    [Header("Variables")]
    private Transform target;
    private GameObject player;
    public bool speedIsHalf;
    private float speed;
    private bool reached;
    private float halfSpeedDuration = 2f;
    private float speedFactor = 1f;
    /// <summary>
    /// Declared as Collider2D but filled with the CircleCollider2D once, on the first enable.
    /// </summary>
    private Collider2D circleCollider;

    private void OnEnable()
    {
        StartCoroutine(nameof(StartSoundWithDelay));
        if (circleCollider == null) circleCollider = GetComponent<CircleCollider2D>();
        circleCollider.enabled = true;

        currentState = ZombieState.Follow;
        // Turned back on here because SwitchToStickState turns it off while the zombie is latched.
        autoSpriteOrderer.enabled = true;

        reached = false;
        speedFactor = 1f;
        speedIsHalf = false;
    }
    private void Awake()
    {
        animator = GetComponentInChildren<Animator>();
        spriteRenderer = GetComponentInChildren<SpriteRenderer>();
        autoSpriteOrderer = GetComponentInChildren<AutoSetSpriteOrder>();

        speed = enemyProperties.followSpeed;
    }

    private void Start()
    {
        // Start runs only once, after the first OnEnable, so these player references carry over to
        // later enables.
        player = Refrences.current.player;
        target = player.transform;
        playerStuckInJell = player.GetComponent<PlayerStuck>();
        playerSortGroup = player.GetComponent<SortingGroup>();
        universalSpeed = UniversalSpeed.current;
    }

    private void Update()
    {
        switch (currentState)
        {
            case ZombieState.Follow: FollowState(); break;
            case ZombieState.Reached:
                {
                    // The flag makes this block run once. The state stays Reached until the tween
                    // callback switches it.
                    if (reached) break;

                    transform.DOMove(player.transform.position, 0.2f).SetEase(Ease.InOutBounce).OnComplete(SwitchToStickState);
                    // The collider stays off while the zombie is latched; OnEnable turns it back
                    // on.
                    circleCollider.enabled = false;
                    playerStuckInJell.OnJellStucked?.Invoke();

                    animator.Play(huntAnimHash);
                    reached = true;
                    break;
                }
            case ZombieState.Sticked:
                {
                    transform.position = player.transform.position;
                    // The jelly is drawn one order above the player's sorting group, so it appears
                    // over the player while attached.
                    spriteRenderer.sortingOrder = playerSortGroup.sortingOrder + 1;
                    break;
                }
            case ZombieState.Death: animator.Play(deathAnimHash); break;
        }
    }
    private void FollowState()
    {
        Vector3 direction = (target.transform.position - transform.position).normalized;

        // Example: a followSpeed of 3, a universal speed of 1 and the halved factor of 0.5 move
        // the zombie 1.5 units per second.
        transform.Translate(direction * speed * universalSpeed.uinversalEnemySpeed * speedFactor * Time.deltaTime);

        // The distance is measured to the player even when ChangeTarget points somewhere else.
        // Only nearness to the player triggers the latch.
        float distance = Vector2.Distance(transform.position, player.transform.position);

        // A dead zone of plus or minus 0.2 keeps the sprite from flipping during near-vertical
        // movement.
        if (direction.x > 0.2f) spriteRenderer.flipX = true;
        else if (direction.x < -0.2f) spriteRenderer.flipX = false;

        float reachedDistanceThreshold = 1f;

        if (distance <= reachedDistanceThreshold) currentState = ZombieState.Reached;
    }
    private void SwitchToStickState()
    {
        autoSpriteOrderer.enabled = false;
        currentState = ZombieState.Sticked;
        // Subscribed only once latched, so OnUnStucked kills only zombies that are stuck to the
        // player.
        playerStuckInJell.OnUnStucked += SwitchToDeathState;
    }
    private void SwitchToDeathState()
    {
        // Each latch subscribes once, so the release ends it; a reused zombie is not killed by a
        // later release.
        playerStuckInJell.OnUnStucked -= SwitchToDeathState;
        currentState = ZombieState.Death;
        // The handler is already removed, so a Death that raises OnUnStucked again does not come
        // back here.
        jellDeath.Death();
    }
    public void HalfTheSpeed()
    {
        // Calls made while the speed is halved are ignored. They neither stack nor extend the 2
        // seconds.
        if (speedIsHalf) return;
        StartCoroutine(nameof(HalfTheSpeedRoutine));
    }
    private IEnumerator HalfTheSpeedRoutine()
    {
        speedIsHalf = true;
        speedFactor = 0.5f;
        yield return new WaitForSeconds(halfSpeedDuration);
        speedFactor = 1f;
        speedIsHalf = false;
    }
    private IEnumerator StartSoundWithDelay()
    {
        yield return null;
        AudioManager.current.Play("Jell", this);
    }
    public void ChangeTarget(Transform target)
    {
        this.target = target;
    }
    private void OnDisable()
    {
        AudioManager.current.Stop("Jell");
        target = player.transform;
    }
}
