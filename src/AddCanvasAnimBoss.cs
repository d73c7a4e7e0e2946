/*
 * On every enable, slides this UI element from the serialized from position back to where it was
 * placed. It uses unscaled time, so the slide still plays while the game's time scale is zero.
 */
using DG.Tweening;
using System.Collections;
using UnityEngine;

public class AddCanvasAnimBoss : MonoBehaviour
{
    [SerializeField] Vector2 from = new Vector2(0, 431);
    [SerializeField] float duration = 2f;

    RectTransform rectTransform;

    [SerializeField] Ease easeType;

    private void OnEnable()
    {
        rectTransform = GetComponent<RectTransform>();
        StartCoroutine(nameof(Anim));
    }

    IEnumerator Anim()
    {
        // Waits one frame before reading anchoredPosition as the tween target.
        yield return null;
        rectTransform.DOAnchorPos(rectTransform.anchoredPosition, duration).From(from).SetEase(easeType).SetUpdate(true);
    }

}
