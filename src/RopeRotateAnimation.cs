/*
 * Jitters an object around its starting local position. Each enable kills old tweens and resets
 * the position, then loops a 0.05 Y bob every 0.1 seconds and a 0.5 X swing every 0.2 seconds.
 */
using DG.Tweening;
using UnityEngine;

public class RopeRotateAnimation : MonoBehaviour
{
    Vector2 initialPos = Vector2.zero;

    private void OnEnable()
    {
        transform.DOKill();
        // Zero means the start position has not been captured yet.
        if (initialPos == Vector2.zero)
        {
            initialPos = transform.localPosition;
        }

        transform.localPosition = initialPos;
        transform.DOLocalMoveY(transform.localPosition.y - 0.05f, 0.1f).From(transform.localPosition.y).SetLoops(-1, LoopType.Yoyo);
        transform.DOLocalMoveX(transform.localPosition.x - 0.5f, 0.2f).From(transform.localPosition.x).SetLoops(-1, LoopType.Yoyo);
    }
}
