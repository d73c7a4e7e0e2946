/*
 * Pooled lightning strike. Each enable restores the graphic's first-captured local position, scale
 * and rotation and pauses its mover and sort-order scripts. It then strikes a random enemy from
 * Targeter.current's untargeted list, or deactivates when that list is empty. The strike coroutine
 * moves onto the target and deals 50 damage. After 0.4 seconds it turns the graphic into a smaller
 * trace at tracePoint and re-enables the mover and sorting.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Lightning : MonoBehaviour
{ 
    [SerializeField]
    private EnemyDeath target;
    private Animator animator;
    private Quaternion initialRotation;

    [SerializeField]
    private GameObject GFX;

    [SerializeField]
    private Transform tracePoint;

    private StaticObjectMovmentAndDisable staticObjectMovment;

    private float damage = 50;

    private AutoSetSpriteOrder autoSpriteOrder;
    private SpriteRenderer spriteRenderer;

    private int traceAnim = Animator.StringToHash("Trace");
    private Vector2 traceScale = new Vector2(0.7f, 0.7f);

    /// <summary>
    /// Zero vectors mark values not yet captured; the first enable records them.
    /// </summary>
    private Vector2 initialScale = Vector2.zero;
    private Vector2 initialPos = Vector2.zero;

    private void OnEnable()
    {
        if (autoSpriteOrder == null)
        {
            autoSpriteOrder = GetComponentInChildren<AutoSetSpriteOrder>();
        }
        autoSpriteOrder.enabled = false;
        if (spriteRenderer == null)
        {
            spriteRenderer = GetComponentInChildren<SpriteRenderer>();
        }
        // Sorting order is reset to 0 while AutoSetSpriteOrder is off; that script takes over
        // again once the trace starts.
        spriteRenderer.sortingOrder = 0;

        if (initialPos == Vector2.zero)
        {
            initialPos = GFX.transform.localPosition;
        }
        GFX.transform.localPosition = initialPos;
        if (initialScale == Vector2.zero)
        {
            initialScale = GFX.transform.localScale;
        }
        GFX.transform.localScale = initialScale;
        // An all-zero quaternion, which is no rotation, marks the rotation as not yet captured.
        if (initialRotation.Equals(new Quaternion(0, 0, 0, 0)))
        {
            initialRotation = GFX.transform.localRotation;
        }
        GFX.transform.localRotation = initialRotation;
        if (staticObjectMovment == null)
        {
            staticObjectMovment = GetComponent<StaticObjectMovmentAndDisable>();
        }
        staticObjectMovment.enabled = false;

        if (animator == null)
        {
            animator = GetComponentInChildren<Animator>();
        }

        var targeter = Targeter.current;

        if (targeter.unTargetedEnemiesList.Count == 0)
        {
            gameObject.SetActive(false);
            return;

        }

        target = targeter.unTargetedEnemiesList[Random.Range(0, targeter.unTargetedEnemiesList.Count)];
        StartCoroutine("DoLightning");

    }

    private IEnumerator DoLightning()
    {
        // The target can be destroyed before the coroutine starts; then the strike is skipped and
        // the object stays as OnEnable left it.
        if (target == null)
        {
            yield break;
        }

        AudioManager.current.Play("Lightning", this, true);
        transform.position = target.transform.position;
        target.TakeDamage(damage);
        // Two 0.2-second waits give 0.4 seconds between the damage and the trace pose.
        yield return new WaitForSeconds(.2f);
        yield return new WaitForSeconds(.2f);
        GFX.transform.localRotation = Quaternion.identity;
        GFX.transform.localScale = traceScale;
        GFX.transform.position = tracePoint.transform.position;
        animator.Play(traceAnim);
        staticObjectMovment.enabled = true;
        autoSpriteOrder.enabled = true;
    }
}
