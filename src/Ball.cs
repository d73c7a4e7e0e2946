/*
 * Acts as a pooled projectile: on enable it picks a random enemy from the targeter's untargeted
 * list, marks it targeted and homes in each frame until within 0.5 units. On arrival it deals
 * damage, releases the mark and tweens upward to a random x before disabling; a 3-second timer
 * disables it in any case.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

public class Ball : MonoBehaviour
{
    float damage = 25;
    float speed = 10;
  
    [SerializeField] EnemyDeath enemy;
    TrailRenderer trail;
    void Awake()
    {
        trail = GetComponentInChildren<TrailRenderer>();
    }
    void OnEnable()
    {
        StopAllCoroutines();
        Invoke("Disable",3f);

        Targeter targeter = Targeter.current;
        // The int overload of Random.Range excludes its upper bound, so the index stays within the
        // list.
        enemy = targeter.unTargetedEnemiesList[UnityEngine.Random.Range(0, targeter.unTargetedEnemiesList.Count)];
        if (enemy == null)
        {
            Disable();
            return;
        }
        enemy.SetTarget();
        StartCoroutine("BallShoot");
    }
    IEnumerator BallShoot()
    {
        AudioManager.current.Play("Ball", this);
        float distance = Mathf.Infinity;
        // The loop also exits if the enemy is destroyed mid-flight, and OnHit then skips the
        // damage.
        while (distance >= 0.5f)
        {
            if (enemy == null)
            {
                break;
            }
            else
            {
                distance = Vector2.Distance(transform.position, enemy.transform.position);
                transform.position = Vector2.MoveTowards(transform.position, enemy.transform.position, Time.deltaTime * speed);
            }
            yield return null;
        }
        OnHit();
    }

    void OnHit()
    {
        if (enemy != null)
        {
            enemy.TakeDamage(damage);
            enemy.UnSetTarget();
            enemy = null;
        }
        // The exit point is y = 10 with x from -12 to 11, since the int overload excludes 12.
        transform.DOMove(new Vector2(UnityEngine.Random.Range(-12, 12), 10), 1.8f).OnComplete(Disable);
    }

    void Disable()
    {
        // Clears the timer and tween so neither fires after the ball returns to the pool, and frees
        // an enemy the ball never reached so it can be aimed at again.
        CancelInvoke();
        transform.DOKill();
        if (enemy != null && enemy.gameObject.activeInHierarchy)
        {
            enemy.UnSetTarget();
            enemy = null;
        }
        gameObject.SetActive(false);
        trail.Clear();
    }
}
