/*
 * Thrown projectile that homes in on the enemy Targeter reports as farthest. On enable it marks
 * that enemy as targeted, or deactivates itself if there is none. A coroutine waits a frame, turns
 * to face the enemy and moves toward it at 10 units per second until within 0.5, then deals
 * damage, unmarks the enemy and deactivates; disabling clears the trail.
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SpikeAndBruce : MonoBehaviour
{
    [SerializeField] private float damage = 25;
    private EnemyDeath farthestEnemy;
    private float throwSpeed = 10;

    private TrailRenderer trail;
    private SpriteRenderer spriteRenderer;

    [SerializeField] private bool isBruce;
    private void Awake()
    {
        trail = GetComponentInChildren<TrailRenderer>();
        spriteRenderer = GetComponentInChildren<SpriteRenderer>();
    }

    private void OnEnable()
    {
        farthestEnemy = Targeter.current.farthestEnemy;

        if (farthestEnemy != null)
        {
            farthestEnemy.SetTarget();
        }
        else
        {
            gameObject.SetActive(false);
            return;
        }

        StartCoroutine("FlyToEnemie");
    }

    private IEnumerator FlyToEnemie()
    {
        yield return null;
        SetSpikeFaceing();
        float distance = Vector2.Distance(transform.position, farthestEnemy.transform.position);

        // Distance is measured again every frame, so the projectile follows a moving target.
        while (distance > 0.5f)
        {
            transform.position = Vector2.MoveTowards(transform.position, farthestEnemy.transform.position, Time.deltaTime * throwSpeed);
            distance = Vector2.Distance(transform.position, farthestEnemy.transform.position);
            yield return null;
        }
        OnHit();
    }

    private void SetSpikeFaceing()
    {
        Vector3 lookAt = farthestEnemy.transform.position;
        lookAt.z = 0;
        Vector3 startPos = transform.position;
        lookAt.x = lookAt.x - startPos.x;
        lookAt.y = lookAt.y - startPos.y;
        // Atan2 turns the direction into an angle: a target straight above gives 90 degrees, one
        // straight to the left gives 180.
        float angle = Mathf.Atan2(lookAt.y, lookAt.x) * Mathf.Rad2Deg;
        transform.rotation = Quaternion.Euler(new Vector3(0, 0, angle));

        // Only the Bruce variant flips; when it aims left it flips the sprite on Y so the rotated
        // image does not appear upside down.
        if (!isBruce)
            return;
        if (lookAt.x > 0)
        {
            spriteRenderer.flipY = false;
        }
        else
        {
            spriteRenderer.flipY = true;
        }
    }

    private void OnHit()
    {
        // Unity's == treats a destroyed object as null, so a destroyed target takes no damage.
        if (farthestEnemy != null)
        {
            farthestEnemy.TakeDamage(damage);
            farthestEnemy.UnSetTarget();
        }

        gameObject.SetActive(false);
    }

    private void OnDisable()
    {
        // Clearing the trail stops a streak from the last position appearing when the object is
        // enabled again.
        trail.Clear();
    }
}
