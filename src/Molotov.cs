/*
 * Handles a pooled molotov that, on enable, flies from the player over 0.5 seconds to a point left
 * of and below the closest right-side enemy. On landing it plays the explosion and fire sounds,
 * releases the target and starts a routine that damages each enemy within the radius read from
 * MolotovDopper every 0.5 seconds. OnDisable stops the fire sound.
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Molotov : MonoBehaviour
{
    [Header("Components")]
    public EnemyDeath target;
    StaticObjectMovmentAndDisable staticObjectMove;
    Animator animator;
    [SerializeField] GameObject GFX;
    Transform playerTransform;
    TrailRenderer trail;
    public float damageRadius;

    [Header("Properties")]
    int explodeAnimationHash = Animator.StringToHash("Explotion");
    int molotovAnimationHash = Animator.StringToHash("Molotov");
    float damageRepeateRate = 0.5f;
    float yOffset = -0.5f;
    float fireScale = 1;

    Vector2 initialScale = Vector2.zero;

    float damage = 25;

  
    
  
    void Awake()
    {
        trail = GetComponentInChildren<TrailRenderer>();
    }
    void OnEnable()
    {
        // A zero scale means the GFX scale has not yet been captured; later enables restore it
        // after OnDrop set it to fireScale.
        if (initialScale == Vector2.zero)
        {
            initialScale = GFX.transform.localScale;
        }
        GFX.transform.localScale = initialScale;
        if (playerTransform == null)
        {
            playerTransform = Refrences.current.player.transform;
        }
        SetDamageRadius();
        target = Targeter.current.rightSideClosestEnemy;
        if (target != null)
        {
            target.SetTarget();
        }
        // The landing point is the target shifted one unit left and yOffset down, e.g. an enemy at
        // (4, 2) gives (3, 1.5).
        transform.DOMove(target.transform.position+ new Vector3(-1,yOffset,0), 0.5f).OnComplete(OnDrop).SetEase(Ease.Linear).From(playerTransform.position);
    }
    void Start()
    {
        staticObjectMove = GetComponent<StaticObjectMovmentAndDisable>();
        animator = GetComponentInChildren<Animator>();
    }
    void SetDamageRadius()
    {
        damageRadius = FindObjectOfType<MolotovDopper>().damageRadius;
    }
    void OnDrop()
    {
        trail.Clear();
        AudioManager.current.Play("Molotov", this);
        animator.Play(explodeAnimationHash);
        AudioManager.current.Stop("Fire");
        AudioManager.current.Play("Fire");
        if(target !=null)
        target.UnSetTarget();


        StartCoroutine("DamageRoutine");
        GFX.transform.localScale = new Vector3(fireScale, fireScale, fireScale);


    }
    IEnumerator DamageRoutine()
    {
        List<EnemyDeath> targetList = new List<EnemyDeath>();
        var targeter = Targeter.current;
        foreach (var enemy in targeter.enemyList)
        {
            if (enemy == null)
                continue;
            // Each enemy's position is lowered by yOffset before the distance check, matching the
            // downward shift of the landing point.
            if (Vector2.Distance(transform.position, enemy.transform.position + new Vector3(0, yOffset, 0)) > damageRadius)
                continue;

            targetList.Add(enemy);
        }

        foreach (var target in targetList)
        {
            if (target == null)
                continue;
            target.TakeDamage(damage);
        }

        yield return new WaitForSeconds(damageRepeateRate);
        // Restarting itself after each wait repeats the damage until the object is deactivated,
        // which stops its coroutines.
        StartCoroutine("DamageRoutine");

    }
    void OnDisable()
    {
        AudioManager.current.Stop("Fire");
        trail.Clear();
    }
}
