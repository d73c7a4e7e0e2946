/*
 * Blinks an Image, or a SpriteRenderer if no Image is set, by tweening alpha between 1 and from
 * forever while enabled. OnDisable kills the tweens on the same target. The Image wins when both
 * are assigned.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class DoRepetativeFade : MonoBehaviour
{
    [SerializeField] Image image;
    [SerializeField] SpriteRenderer spriteRenderer;

    [SerializeField] float duration = .1f;
    /// <summary>
    /// Low end of the blink's alpha. duration covers one half cycle, so the 0.1 default gives a
    /// 0.2s blink.
    /// </summary>
    [SerializeField] float from;

    void OnEnable()
    {
      if(image != null)
        {
            // Infinite yoyo loop, killed again in OnDisable.
            image.DOFade(from, duration).From(1).SetLoops(-1, LoopType.Yoyo);
        }
        else if(spriteRenderer != null)
        {
            spriteRenderer.DOFade(from , duration).From(1).SetLoops(-1 , LoopType.Yoyo);
        }
        else
        {
            Debug.LogWarning("Initilize Something Please, what should i Fade?");
        }
    }

    void OnDisable()
    {
        if(image != null)
        {
            image.DOKill();
        }
        else if(spriteRenderer != null)
        {
            spriteRenderer.DOKill();
        }
    }
}
