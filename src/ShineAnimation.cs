using UnityEngine;
using DG.Tweening;

public class ShineAnimation : MonoBehaviour
{
    float duraion = 1f;
    SpriteRenderer spriteRenderer;

    private void OnEnable()
    {
        if (spriteRenderer == null)
        {
            spriteRenderer = GetComponent<SpriteRenderer>();
        }

        // Starts an endless fade each time the object is enabled, going from 1 to 0 every
        // second; OnDisable kills it.
        spriteRenderer.DOFade(0, duraion).From(1).SetLoops(-1);
    }

    private void OnDisable()
    {
        spriteRenderer.DOKill();
    }

}
