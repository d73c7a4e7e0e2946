/*
 * Pooled projectile. On each enable it falls linearly to a random height, plays an explosion,
 * damages every enemy within damageRange of where it lands, and deactivates itself half a second
 * later for reuse. The enemy list comes from a Targeter that is found once and kept. Distances are
 * measured from each enemy's position shifted down by 0.5.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

public class Egg : MonoBehaviour
{
    public float damageRange;
    public float damage;

    //Egg properties
    [Header("Egg Properties")]
    float yLandBoundry = 2.5f;
    float landDuration = .5f;
    Vector2 initialSize=Vector2.zero;
    float enemyPivotYOffset = -.5f;
    Vector3 enemyPivotOffsetVector = Vector3.zero;

    //enemy Damaging
    [Header("enemy Damaging")]
    Targeter targeter;



    [Header("Animation and visuals")]
    Animator animator;
    int eggAnimHash = Animator.StringToHash("Egg");
    int explosionAnimHash = Animator.StringToHash("Explosion");

    [SerializeField] GameObject gfx;
    TrailRenderer trail;
    float explosionSize=1.5f;

    void OnEnable()
    {
        // These are set only on the first enable, because pooled objects are enabled many times.
        if (enemyPivotOffsetVector == Vector3.zero)
        {
        enemyPivotOffsetVector = new Vector3(0, enemyPivotYOffset);
        }

        if (targeter == null)
        {
            targeter = FindObjectOfType<Targeter>();
        }
     
        // The first enable records the original scale; later enables restore it, undoing the
        // enlargement applied at the explosion.
        if (initialSize == Vector2.zero) initialSize = gfx.transform.localScale;
        
        gfx.transform.localScale = initialSize;

        StartCoroutine(nameof(EggDropRoutine));
    }

    private void Awake()
    {
        animator =  GetComponentInChildren<Animator>();

        trail = GetComponentInChildren<TrailRenderer>();
    }

    IEnumerator EggDropRoutine()
    {
        // Starting the fall a frame after OnEnable lets the caller's position and damage
        // assignments happen first.
        yield return null;
        EggDrop();
    }

    void EggDrop()
    {
        // Lands anywhere between y -2.5 and 2.5, over 0.5 seconds.
        float yDropPoint = Random.Range(-yLandBoundry, yLandBoundry);

        transform.DOMoveY(yDropPoint, landDuration).SetEase(Ease.Linear).OnComplete(OnHitGround);
    }


   

    void OnHitGround()
    {
        gfx.transform.localScale = new Vector2(explosionSize, explosionSize);

        animator.Play(explosionAnimHash);

        DamageEnemie();

        Invoke(nameof(Disable),.5f);
    }

    void Disable()
    {
        // Clearing the trail stops a reused egg from drawing a streak from its old spot.
        trail.Clear();
        gameObject.SetActive(false);
    }

    void DamageEnemie()
    {
        // Hits are collected first and damaged afterwards, so the targeter's list is not being
        // iterated while TakeDamage runs.
        List<EnemyDeath> enemy= new List<EnemyDeath>();

        foreach (var item in targeter.enemyList)
        {
            if (item == null) continue;

            // Example: an enemy at (1, 0) is measured from (1, -0.5). With damageRange 1, an egg
            // landing at (1.5, -0.5) is 0.5 away and hits it.
            if (Vector2.Distance(item.gameObject.transform.position+ enemyPivotOffsetVector, transform.position) >  damageRange) continue;

            enemy.Add(item);
        }

        foreach (var item in enemy)
        {
            item.TakeDamage(damage);
        }

    }



    private void OnDrawGizmos()
    {
        Gizmos.color = Color.red;
        Gizmos.DrawWireSphere(transform.position, damageRange);
    }

}
