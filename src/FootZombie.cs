/*
 * Drives a boss foot that stomps where the player stands and calls in thugs. Start detaches the
 * warning sign, records the resting position and launches two repeating loops. In the first,
 * FootDown, HitGround and FootUp chain into one another through a tween callback and coroutines.
 * SpawnThug brings a pooled thug every 3 seconds. One stomp takes about 4.2 seconds: 0.2 of
 * warning, a 0.5 drop, 0.5 on the ground, 1 before lifting, then 2 before the next drop.
 */
using DG.Tweening;
using System.Collections;
using UnityEngine;
public class FootZombie : MonoBehaviour
{
    private int downAnim = Animator.StringToHash("FootDown");
    private int hitGroundAnim = Animator.StringToHash("FootHitGround");
    private int upAnim = Animator.StringToHash("FootUp");
    private int outOfBoarder = Animator.StringToHash("FootOutOfBoarder");

    private Animator animator;
    private Transform playerTransform;

    private Vector3 groundHitOffsetPoint = new Vector3(1, -1, 0);
    private Vector2 initialPos;
    private Vector2 legLandPos;

    private float footDownSpeed = .5f;
    private float onGroundDelay = .5f;
    private float footUpSpeed = .5f;
    private float nextAttackDelay = 2;

    private StaticObjectMovmentAndDisable staticObjectMovment;
    private BossDeath death;

    [SerializeField] private GameObject warningSign;

    private void Start()
    {
        warningSign.SetActive(false);
        // Unparented so the sign stays at the landing point instead of moving with the foot tween.
        warningSign.transform.parent = null;

        staticObjectMovment = GetComponent<StaticObjectMovmentAndDisable>();
        staticObjectMovment.enabled = false;

        // This is the return point for every lift. It is taken before any tween moves the foot.
        initialPos = transform.position;
        animator = GetComponentInChildren<Animator>();
        animator.Play(outOfBoarder);
        death = GetComponent<BossDeath>();

        playerTransform = Refrences.current.player.transform;

        ActiveWarning();
        StartCoroutine(nameof(FootDown));
        StartCoroutine(nameof(SpawnThug));
    }    
    private void SetLandPos()
    {
        // The foot aims one unit right of and one unit below the player. For example, a player at
        // (2, 0) gives a landing point of (3, -1).
        legLandPos = playerTransform.position + groundHitOffsetPoint;
    }
    private IEnumerator FootDown()
    {
        SetLandPos();
        ActiveWarning();
        // The landing point is fixed here. The player's later movement does not change it during
        // the 0.2 second wait and the 0.5 second drop.
        warningSign.transform.position = legLandPos;
        float waitingTimeBeforeDrop = .2f;
        yield return new WaitForSeconds(waitingTimeBeforeDrop);
        transform.DOMove(legLandPos, footDownSpeed).SetEase(Ease.Linear).OnComplete(HitGround);
        animator.Play(downAnim);
    }
    private void HitGround()
    {
        DeactiveWarning();
        AudioManager.current.Play("FootBoss");
        animator.Play(hitGroundAnim);
        CameraShaker.current.ShakeThCamera(3,0.25f);
        StartCoroutine(nameof(FootUp));
        // Enabled from landing until FootUp disables it just before the foot is tweened back.
        staticObjectMovment.enabled = true;
        DamagePlayer();
    }
    private IEnumerator FootUp()
    {
        yield return new WaitForSeconds(onGroundDelay);
        animator.Play(upAnim);
        float waitTimeBeforeUp = 1;
        yield return new WaitForSeconds(waitTimeBeforeUp);
        staticObjectMovment.enabled = false;
        // Not awaited; the 2 second wait below covers this 0.5 second return before the next drop.
        transform.DOMove(initialPos, footUpSpeed);
        yield return new WaitForSeconds(nextAttackDelay);
        animator.Play(outOfBoarder);
        StartCoroutine(nameof(FootDown));
    }
    private void DamagePlayer()
    {
        // The player dies only when within 2 units of the landed foot and above its pivot. A
        // player below the pivot is spared even when close.
        if (Vector2.Distance(playerTransform.position, transform.position) < 2 && playerTransform.transform.position.y > transform.position.y) DeathEvent.current.CallDeathEvent();
    }
    private void ActiveWarning()
    {
        warningSign.SetActive(true);
    }
    private void DeactiveWarning()
    {
        warningSign.SetActive(false);
    }
    private IEnumerator SpawnThug()
    {
        yield return new WaitForSeconds(3);
        GameObject RandomZombie = UniversalPool.current.GiveMeObject(PooledObject.ThugZombie);

        // Random.Range with ints excludes the maximum, so exactly one of the four cases runs. The
        // thug appears at the left or right edge at x of plus or minus 15, or at the top or bottom
        // at y of plus or minus 5.
        switch (UnityEngine.Random.Range(0,4))
        {
            case 0: RandomZombie.transform.position = new Vector2(-15,0); break;
            case 1: RandomZombie.transform.position = new Vector2(15, 0); break;
            case 2: RandomZombie.transform.position = new Vector2(0, 5); break;
            case 3: RandomZombie.transform.position = new Vector2(0, -5); break;
        }

        StartCoroutine(nameof(SpawnThug));
    }
}
