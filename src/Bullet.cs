/*
 * Moves a pooled projectile along its local up axis and checks each physics step for an enemy
 * within its radius. It damages at most one enemy per activation, according to its bullet type.
 * Normal and laser bullets vanish on contact, explosive and arrow bullets also hit every listed
 * enemy nearby for a fixed amount, and chaos bullets glide back to the player first. DisableBullet
 * resets the hit flag, clears the trail and deactivates the object so it can be reused; a timer
 * disables the bullet anyway three seconds after it is enabled.
 */
using System.Collections;
using System.Collections.Generic;

using UnityEngine;

public class Bullet : MonoBehaviour
{
    [Header("Components")] public Gun shootedGun;
    public float bossDamage;
    public float damage;
    public GunData.BulletType bulletType;
    public bool hasBossCustomDamage;
   [SerializeField] private TrailRenderer trail;
   [Header("variables")]
   private float speed = 12f;

    private float colliderRadius = .5f;
    private float bulletDisableAfter = 3f;
   [Header("Explosive Bullet")]
   private float damageRadius = 1.7f;

   [Header("Chaos Bullet")] private bool hit;


    
    private void OnEnable()
    {
        // DisableBullet cancels this timer, so a bullet returned early and reused is not switched
        // off by the old timer.
        Invoke("DisableBullet", bulletDisableAfter);
    }

    private void Update()
    {
        transform.Translate(Vector3.up * speed * Time.deltaTime);
    }

    private void FixedUpdate()
    {
        // Only one collider inside the radius is returned; if that one is not an enemy, the bullet
        // hits nothing on this step.
        var colldier = Physics2D.OverlapCircle(transform.position, colliderRadius);
        
        if(colldier == null) return;
        
        var ifItWasEnemy = colldier.gameObject.TryGetComponent(out EnemyDeath collidedEnemy);
        if (ifItWasEnemy)
        {
            OnBulletCollidedWithEnemy(collidedEnemy);
        }
    }

    private void OnBulletCollidedWithEnemy(EnemyDeath collidedEnemy)
    {
        // The flag limits each activation to one hit, even while a chaos bullet flies back over
        // other enemies.
        if(hit) return;
        
        hit = true;
        
        switch (bulletType)
        {
            case GunData.BulletType.Normal :
                DamageTheCollided(collidedEnemy);
                DisableBullet();
                break;
            case GunData.BulletType.Lazer :
                DamageTheCollided(collidedEnemy);
                DisableBullet();
                break;
            case GunData.BulletType.Explosive :
                DamageTheCollided(collidedEnemy);
                Exploade();
                break;
            case GunData.BulletType.Arrow :
                DamageTheCollided(collidedEnemy);
                Exploade();
                break;
            case GunData.BulletType.Chaos:
                DamageTheCollided(collidedEnemy);
                StartCoroutine("RetrunToPlayer");
                break;
        }
        
    }
    
    private void DamageTheCollided(EnemyDeath collidedEnemy)
    {
        // Gun copies hasBossCustomDamage from its gun data, which decides whether bossDamage
        // replaces the normal damage.
        if (hasBossCustomDamage)
        {
            collidedEnemy.TakeDamage(bossDamage);
        }
        else
        {
            collidedEnemy.TakeDamage(damage);
        }
    }
    private void Exploade()
    {
        // The explosion always deals 50, apart from the direct hit above, so the struck enemy
        // takes both amounts.
        var explosionDamage = 50f;
        
        var damagedEnemys = new List<EnemyDeath>();

        foreach (var enemy in  Targeter.current.enemyList)
        {
            if(enemy == null) continue;
            // Straight-line distance to the bullet: with damageRadius 1.7, an enemy 1.5 away is
            // hit and one 2 away is not.
            if(Vector2.Distance(transform.position,enemy.transform.position) > damageRadius) continue;

            damagedEnemys.Add(enemy);
        }

        foreach (var enemy in damagedEnemys)
        {
            if(enemy == null) continue;
           enemy.TakeDamage(explosionDamage);
        }

        var spawnedFX = UniversalPool.current.GiveMeObject(PooledObject.ExplotionObject);
        spawnedFX.transform.position = transform.position;
        
        DisableBullet();
    }

    private IEnumerator RetrunToPlayer()
    {
        Transform target = Refrences.current.player.transform;
        float elapsedTime = 0f;
        float duration = 0.3f;

        Vector2 startPos = transform.position;

        while (elapsedTime < duration)
        {
            
            // The target is read every frame, so the bullet follows a moving player; progress is
            // elapsed time divided by 0.3, so at 0.15 s it is halfway.
            transform.position = Vector2.Lerp(startPos, target.position, elapsedTime / duration);
            elapsedTime += Time.deltaTime;
            yield return null;
        }

        DisableBullet();
    }
    private void DisableBullet()
    {
        CancelInvoke();
        trail.Clear();
        hit = false;
        gameObject.SetActive(false);
    }
}
