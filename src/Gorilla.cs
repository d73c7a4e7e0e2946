/*
 * Controls a gorilla boss that leaps at the player in a repeating cycle and calls in smoke
 * zombies. Start tweens it in from (-15, 0) to its placed position over 2 seconds.
 * StartAttackRoutine then loops: it waits, jumps when the current animation loop is near its
 * start, lunges to where the player was, checks for a hit and walks back along x. SpawnSmoke runs
 * alongside and places a pooled smoke zombie every 3 seconds.
 */
using DG.Tweening;
using System.Collections;
using UnityEngine;

public class Gorilla : MonoBehaviour
{
    private float jumpDelay = 1f;
    private float attackSpeed = .4f;
    private float damageRadius = 1.5f;

    private Vector2 targert;
    private Vector2 initialPos;
    private Transform playerTransfrom;

    private Animator animator;
    private int idleHash = Animator.StringToHash("Idle");
    private int jumpHash = Animator.StringToHash("Jump");
    private int LandHash = Animator.StringToHash("Land");

    private bool hasJumped;

    private void Start()
    {
        AudioManager.current.Play("Gorilla", this);

        // Recorded before the entry tween. From with true moves the object to (-15, 0) at once,
        // and the tween brings it back to this point.
        initialPos = transform.position;
        animator = GetComponentInChildren<Animator>();        
        playerTransfrom = Refrences.current.player.transform;

        transform.DOMove(transform.position, 2).From(new Vector3(-15, 0), true).OnComplete(StartAttack);
        StartCoroutine(nameof(SpawnSmoke));
    }    
    private void StartAttack()
    {
        StartCoroutine(nameof(StartAttackRoutine));
    }
    private IEnumerator StartAttackRoutine()
    {
        yield return new WaitForSeconds(jumpDelay);

        while (!hasJumped)
        {
            // Polled every frame. Taking normalizedTime modulo 1 ignores completed loops, so the
            // jump starts once the animation is in the first fifth of a loop.
            if (animator.GetCurrentAnimatorStateInfo(0).normalizedTime % 1f <= 0.2f)
            {
                hasJumped = true;
                animator.Play(jumpHash);
            }

            yield return null;
        }

        hasJumped = false;

        float beforeAttackWaitingTime = .2f;
        yield return new WaitForSeconds(beforeAttackWaitingTime);

        // The player's position is sampled once here. The lunge does not follow later movement.
        targert = playerTransfrom.position;
        transform.DOMove(targert, attackSpeed);
        // 0.4 minus 0.3 means the land animation starts 0.1 seconds into the 0.4 second lunge. The
        // 0.3 second wait below then ends just as the lunge finishes.
        float beforeLandTime = attackSpeed - .3f;
        yield return new WaitForSeconds(beforeLandTime);

        animator.Play(LandHash);
        float afterLandTime = .3f;
        yield return new WaitForSeconds(afterLandTime);

        animator.Play(idleHash);

        // The hit test runs after the lunge has ended. The player dies if within 1.5 units of
        // where the gorilla landed.
        if(Vector2.Distance(playerTransfrom.position, transform.position) <= damageRadius) DeathEvent.current.CallDeathEvent();

        float beforeGoBackTime = .3f;
        float goingBackWardDuration = 2f;
        yield return new WaitForSeconds(beforeGoBackTime);
        // Only x returns to the start, so the gorilla keeps the y position it landed at.
        transform.DOMoveX(initialPos.x, goingBackWardDuration);
        yield return new WaitForSeconds(goingBackWardDuration);
        StartCoroutine(nameof(StartAttackRoutine));
    }
    public void ShakeCamera()
    {
        CameraShaker.current.ShakeThCamera(.2f, 0.05f);
    }
    private void OnDestroy()
    {
        // The stop is skipped when no AudioManager.current exists.
        if(AudioManager.current != null) AudioManager.current.Stop("Gorilla");
    }
    private IEnumerator SpawnSmoke()
    {
        yield return new WaitForSeconds(3);
        GameObject RandomZombie = UniversalPool.current.GiveMeObject(PooledObject.SmokeZombie);


        switch (UnityEngine.Random.Range(0, 4))
        {
            case 0: RandomZombie.transform.position = new Vector2(-15, 0); break;
            case 1: RandomZombie.transform.position = new Vector2(15, 0); break;
            case 2: RandomZombie.transform.position = new Vector2(0, 5); break;
            case 3: RandomZombie.transform.position = new Vector2(0, -5); break;
        }

        StartCoroutine(nameof(SpawnSmoke));
    }
}
