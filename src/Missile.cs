/*
 * Pooled homing missile. Each enable pauses the trace mover and picks a random enemy from
 * Targeter.current's untargeted list. It marks that enemy with SetTarget and flies toward it, or
 * deactivates instead when the list is empty or the pick is null. MoveToTarget steps 10 units per
 * second each frame, turning to face the target, until it is within 0.5 units or the target is
 * gone. OnHit then spawns a pooled explosion. If the target still exists, it deals 25 damage and
 * calls UnSetTarget. Finally it hands over to the trace mover with the trail off.
 */
using System.Collections.Generic;
using System.Collections;
using UnityEngine;

public class Missile : MonoBehaviour
{
    [SerializeField]
    private EnemyDeath target;

    [SerializeField]
    private GameObject trace;

    private float speed = 10;
    private float damage = 25;

    private StaticObjectMovmentAndDisable staticObjectScript;
    private int traceAnim = Animator.StringToHash("Trace");
    private Animator animator;

    private TrailRenderer trail;

    private void Awake()
    {
        trail = GetComponentInChildren<TrailRenderer>();
    }

    private void OnEnable()
    {

        if (animator == null)
        {
            animator = GetComponentInChildren<Animator>();
        }

        if (staticObjectScript == null)
        {
            staticObjectScript = GetComponent<StaticObjectMovmentAndDisable>();
        }
        staticObjectScript.enabled = false;

        var targeter = Targeter.current;
        if (targeter.unTargetedEnemiesList.Count == 0)
        {
            Disable();
            return;
        }


        target = targeter.unTargetedEnemiesList[Random.Range(0, targeter.unTargetedEnemiesList.Count)];
        if (target == null)
        {
            Disable();
            return;
        }

        target.SetTarget();

        StartCoroutine("MoveToTarget");
        trail.enabled = true;
    }

    private void SetFacing()
    {
        if (target == null)
        {
            return;
        }

        // Faces the target using an angle from Atan2: a target straight above gives 90 degrees,
        // and one straight left gives 180.
        Vector3 vectorToTarget = target.transform.position;
        vectorToTarget.z = 0;
        var currentPos = transform.position;
        vectorToTarget.x = vectorToTarget.x - currentPos.x;
        vectorToTarget.y = vectorToTarget.y - currentPos.y;
        float angle = Mathf.Atan2(vectorToTarget.y, vectorToTarget.x) * Mathf.Rad2Deg;
        transform.rotation = Quaternion.Euler(new Vector3(0f, 0f, angle));
    }

    private IEnumerator MoveToTarget()
    {
        AudioManager.current.Play("Missile", this, true);
        float distance = 0;
        if (target != null)
        {
            distance = Vector2.Distance(transform.position, target.transform.position);
        }
        // Distance is measured before each step, so the loop ends the frame after the missile
        // comes within 0.5 units.
        while (distance > .5f)
        {
            if (target == null)
            {
                break;
            }
            distance = Vector2.Distance(transform.position, target.transform.position);
            transform.position = Vector2.MoveTowards(transform.position, target.transform.position, Time.deltaTime * speed);
            SetFacing();
            yield return null;
        }
        OnHit();
    }

    private void OnHit()
    {
        UniversalPool.current.GiveMeObject(PooledObject.ExplotionObject).transform.position = transform.position;
        AudioManager.current.Play("Explosion", this, true);
        if (target != null)
        {
            target.TakeDamage(damage);
            target.UnSetTarget();


            animator.Play(traceAnim);
        }
        transform.rotation = Quaternion.Euler(0, 0, 0);

        staticObjectScript.enabled = true;
        trail.enabled = false;
    }

    private void Disable()
    {
        gameObject.SetActive(false);
        // The trail is cleared so a reused missile starts without its old trail points.
        trail.Clear();
    }
}
