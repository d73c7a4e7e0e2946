/*
 * Plays a one-shot DOTween intro animation on a UI element: a move, rotation, fade or shake chosen
 * in the inspector. Awake caches the RectTransform. Then either OnEnable, on every enable, or
 * Start, once, calls Twean, depending on ReplayOnEnable. Tweens run on unscaled time through
 * SetUpdate(true).
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class AddCanvasAnimation : MonoBehaviour
{
    [SerializeField] private AnimationType animationType;
    [SerializeField] private Ease easeType;
    [Header("Animation Properties")]
    [SerializeField] private float fromHowFar = 20;
    [SerializeField] private float duration = 1;
    [SerializeField] private float delay;
    [SerializeField] private bool ReplayOnEnable = true;
    RectTransform rectTransform;
    private void Awake() 
    {
        rectTransform = GetComponent<RectTransform>();
    }
    
    private void OnEnable() 
    {
        if(!ReplayOnEnable)
            return;
        Twean();
    }
    
    private void Start() 
    {
        // When replaying on enable, OnEnable has already started the first tween, so Start must
        // skip it to avoid playing twice.
        if(ReplayOnEnable)
            return;
        Twean();
    }
    
    void Twean()
    {
        switch (animationType)
        {
            case AnimationType.VerticalMove:
                // Moves from an offset back to the current world position: with y at 100 and
                // fromHowFar 20, it starts at 120 and eases down to 100.
                rectTransform.DOMoveY(rectTransform.position.y, duration).From(rectTransform.position.y + fromHowFar).SetDelay(delay).SetEase(easeType).SetUpdate(true);
                break;
            case AnimationType.HorizontalMove:
                rectTransform.DOMoveX(rectTransform.position.x, duration).From(rectTransform.position.x + fromHowFar).SetDelay(delay).SetEase(easeType).SetUpdate(true);
                break;
            case AnimationType.Rotation:
                // Turns from fromHowFar degrees on z to the current z angle, with x and y held at
                // 0.
                rectTransform.DORotate(new Vector3(0, 0, rectTransform.eulerAngles.z), duration).SetEase(easeType).From(new Vector3(0, 0, fromHowFar)).SetUpdate(true);
                break;
            case AnimationType.FadeIn:
                // An Image is checked first, so a RawImage is faded only when no Image is present.
                if(TryGetComponent(out Image image))
                {
                    image.DOFade(1, duration).From(0).SetDelay(delay).SetUpdate(true);
                }
                else if(TryGetComponent(out RawImage rawImage))
                {
                    rawImage.DOFade(1, duration).From(0).SetDelay(delay).SetUpdate(true);
                }
                else
                {
                    Debug.LogWarning("this Gameobject dont has neither raw image nore image To do Fade");
                }
                break;
            case AnimationType.Shake:
                // Here fromHowFar is the shake strength rather than a start offset.
                rectTransform.DOShakePosition(duration, fromHowFar).SetDelay(delay).SetEase(easeType).SetUpdate(true);
                break;
        }
    }
    
    private void OnDisable() 
    {
        // Completing puts the element back where it sits, so the next enable's tween ends there.
        rectTransform.DOKill(true);
    }
    private enum AnimationType
    {
        VerticalMove, HorizontalMove, Rotation, FadeIn, Shake
    }
}
