/*
 * Drops a mine into place with a bouncing tween when it is enabled, then checks every frame the
 * enemies listed by the Targeter. When any enemy's offset pivot comes within minimumDistance, the
 * mine explodes once: it plays a sound, swaps to the explosion and trace visuals, and damages
 * every enemy within damageRange. The triggered flag is cleared at the end of OnEnable, and it
 * stops both the per-frame check and Explode from running again in the same activation.
 */
using UnityEngine;
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
public class Mine : MonoBehaviour
{
    
    [Header("Required Component")]
    protected Targeter targeter;

    [Header("Enemy Pivot Offset")]
    protected float enemyPivotYOffset = -0.3f;
    protected Vector3 enemyPivotOffsetVector = Vector3.zero;

    [Header("Mine Properties")]
    protected float minimumDistance = 1;
    protected float damageRange = 2;
    protected bool triggered = false;

    [SerializeField] private GameObject explotion;
    [SerializeField] private GameObject GFX;
    [SerializeField] private GameObject shine;

    [Header("Animation")]
    [SerializeField] private Animator mineAnimator;
    private int mineAnim = Animator.StringToHash("Mine");
    private int mineTraceAnim = Animator.StringToHash("Trace");

    private float damage = 25f;
    private Vector2 initalGFXScale = Vector2.zero;
    private Vector2 traceScale = new Vector2(0.6f,0.6f);

    //initalize
    private void OnEnable()
    {
        explotion.SetActive(false);
        // The scale is captured only on the first enable, so a later enable restores it after
        // Explode has shrunk it to traceScale.
        if (initalGFXScale == Vector2.zero)
        {
            initalGFXScale = GFX.transform.localScale;
        }

        GFX.transform.localScale = initalGFXScale;
        shine.SetActive(true);

        if (mineAnimator == null)
        {
            mineAnimator = GetComponentInChildren<Animator>();
        }

        if (enemyPivotOffsetVector == Vector3.zero)
        {
            // With the -0.3 offset, an enemy at (0.5, 1.0) is measured from (0.5, 0.7).
            enemyPivotOffsetVector = new Vector3(0, enemyPivotYOffset);
        }

        if (targeter == null)
        {
            targeter = FindObjectOfType<Targeter>();
        }

        // The string must match the coroutine method's name exactly.
        StartCoroutine("Animation");
        triggered = false;
    }

    private void Update()
    {
        CheckForTrigger();
    }

    private void CheckForTrigger()
    {
        if (triggered)
        {
            return;
        }


        foreach(var enemyDeath in targeter.enemyList)
        {
            if(enemyDeath == null)
            {
                continue;
            }

            var enemy = enemyDeath.gameObject;
            var enemyPosition = enemy.transform.position + enemyPivotOffsetVector;
            // Vector2.Distance ignores z. With a pivot of (0.5, 0.7) and the mine at the origin,
            // the distance is about 0.86, which is below 1, so the mine explodes.
            if(Vector2.Distance(enemyPosition, transform.position) < minimumDistance)
            {
                Explode();
                return;
            }
        }
        

    }

    /// <summary>
    /// The triggered guard makes a second call a no-op, whether the call comes from CheckForTrigger
    /// or from outside.
    /// </summary>
    public virtual void Explode()
    {
        if(triggered)
        {
            return;
        }

        triggered = true;

        AudioManager.current.Play("Explosion", this,true);


        // Targets are gathered first, so damage is applied only after the loop over
        // targeter.enemyList finishes.
        List<EnemyDeath> enemies = new List<EnemyDeath>();

        //add enemy that in range to the list
        foreach (var enemyDeath in targeter.enemyList)
        {
            if(enemyDeath == null)
            {
                continue;
            }

            var pos = enemyDeath.gameObject.transform.position + enemyPivotOffsetVector;
            // damageRange (2) exceeds minimumDistance (1), so the blast reaches enemies beyond the
            // trigger radius. A distance of exactly 2 still counts.
            if(Vector2.Distance(pos, transform.position) > damageRange)
            {
                continue;
            }

            enemies.Add(enemyDeath);
        }

        // Stops the drop tween so the mine does not keep moving after it explodes.
        transform.DOKill();

        //sfx and gfx
        shine.SetActive(false);
        explotion.SetActive(true);
        
        mineAnimator.Play(mineTraceAnim);
        GFX.transform.localScale = traceScale;

        foreach (var enemy in enemies)
        {
            enemy.TakeDamage(damage);
        }


    }

    private IEnumerator Animation()
    {

        yield return null;

        float dropHeight = transform.position.y;
        // Tweens from the current y to one unit lower over one second. A mine enabled at y = 3
        // bounces down to y = 2.
        transform.DOMoveY(transform.position.y - 1, 1).SetEase(Ease.OutBounce).From(dropHeight, true);


        yield return null;
        AudioManager.current.Play("MineDrop", this,true);
    }

    private void Disable()
    {
        gameObject.SetActive(false);
    }

    private void OnDrawGizmos()
    {
        Gizmos.color = Color.red;
        // Only the trigger radius is drawn, not damageRange.
        Gizmos.DrawWireSphere(transform.position, minimumDistance);
    }

}
