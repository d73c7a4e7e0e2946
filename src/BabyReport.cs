/*
 * Shows the current baby count on enable, then after one second shrinks the coin-and-text element
 * and slides it toward the goal's anchored position, hiding the panel duration seconds later.
 */
using DG.Tweening;
using System.Collections;
using TMPro;
using UnityEngine;

public class BabyReport : MonoBehaviour
{
    [SerializeField]  TMP_Text ChildCounTText;

    Babies baby;
    [SerializeField] RectTransform coinAndTextRectTransform;
    [SerializeField] RectTransform goalRectTransform;
    float duration = 2;
    Vector2? intitalPos;
    Vector2 initialScale = Vector2.zero;
    void OnEnable()
    {
        if (coinAndTextRectTransform == null)
        {
            coinAndTextRectTransform = GetComponent<RectTransform>();
        }
        if (baby == null)
        {
            baby = FindObjectOfType<Babies>();
        }
        // Null marks the position, and zero the scale, as not yet captured. After the first enable,
        // the cached values undo the last run's tweens.
        if (intitalPos == null)
        {
            intitalPos = coinAndTextRectTransform.anchoredPosition;
        }
        coinAndTextRectTransform.anchoredPosition = intitalPos.Value;
        if (initialScale == Vector2.zero)
        {
            initialScale = coinAndTextRectTransform.localScale;
        }
        coinAndTextRectTransform.localScale = initialScale;

        ChildCounTText.text = baby.babyCount.ToString();
        
       
       
        StartCoroutine("StartProcces");
    }

    IEnumerator StartProcces()
    {
        yield return new WaitForSeconds(1);
        // The scale runs from the captured scale down by one on x and y, e.g. (2, 2) ends at (1,
        // 1); it runs alongside the one-second move.
        coinAndTextRectTransform.DOScale(coinAndTextRectTransform.localScale - new Vector3(1, 1), 1).From(initialScale);
        coinAndTextRectTransform.DOAnchorPos(goalRectTransform.anchoredPosition, 1).From(intitalPos.Value);

        // Both tweens finish one second into this wait, leaving the result on screen for the
        // remaining second before the panel hides.
        yield return new WaitForSeconds(duration);
        gameObject.SetActive(false);
    }

}
