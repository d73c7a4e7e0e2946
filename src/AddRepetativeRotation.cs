/*
 * While enabled, spins the object around Z forever in linear 90-degree steps, one per second, and
 * kills the tween on disable.
 */
using DG.Tweening;
using UnityEngine;

public class AddRepetativeRotation : MonoBehaviour
{

    private void OnEnable()
    {
        transform.DORotate(new Vector3(0, 0, 90), 1f).From(Vector3.zero).SetLoops(-1, LoopType.Incremental).SetEase(Ease.Linear);
    }

    private void OnDisable()
    {
        transform.DOKill();
    }

}
