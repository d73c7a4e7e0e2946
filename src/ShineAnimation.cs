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

        // Starts a new endless fade each time the object is enabled, going from 1 to 0 every
        // second.
        spriteRenderer.DOFade(0, duraion).From(1).SetLoops(-1);
    }

}
