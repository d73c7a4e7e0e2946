/*
 * Moves an object toward a target, by default the player, every frame and flips its sprite to face
 * it. It moves at 0.5 units per second from the target's left and 1.5 when at or right of the
 * target's x (within 0.1). Disabling clears the flip and points the target back at the player, so
 * a target set by ChangeTarget lasts only until the next disable.
 */
using UnityEngine;

public class FollowThePlayer : MonoBehaviour
{
    private Transform targetTransform;
    private float speed =.5f;
    private float backwardSpeedoffset = 1.5f;
    private SpriteRenderer spriteRenderer;
    private void Start()
    {
        targetTransform = Refrences.current.player.transform;
        spriteRenderer = GetComponentInChildren<SpriteRenderer>();
    }
    private void Update()
    {
        Follow();
        SetFaceing();
    }
    private void OnDisable()
    {
        if (spriteRenderer != null)
        {
            spriteRenderer.flipX = false;
        }

        targetTransform = Refrences.current.player.transform;
    }
    private void SetFaceing()
    {
        // While the target is inactive the facing is left as it was.
        if (!targetTransform.gameObject.activeInHierarchy)
            return;
        
        if (IsEnemyInFrontOfPlayer())
        {
            if (spriteRenderer == null)
                return;

            // True when the object is right of the target, so the sprite turns toward it.
            spriteRenderer.flipX = true;
        }
        else
        {
            if (spriteRenderer == null)
                return;
            
            spriteRenderer.flipX = false;
        }
    }
    bool IsEnemyInFrontOfPlayer()
    {
        Vector2 thisPos = transform.position;
        Vector2 playerPos = targetTransform.position;

        if (thisPos.x - playerPos.x >= -.1f)
            return true;
        else
            return false;
    }
    private void Follow()
    {
        Vector3 direction = (targetTransform.position - transform.position).normalized;
        transform.Translate((direction) * (IsEnemyInFrontOfPlayer() ? backwardSpeedoffset : speed) * Time.deltaTime);
    }
    public void ChangeTarget(Transform target)
    {
        targetTransform = target;
    }
}
