/*
 * On every enable, waits a frame so a position set right after enabling counts, then bounces the
 * object down one unit.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public class DropAnimation : MonoBehaviour
{

    private void OnEnable()
    {
        StartCoroutine("PlayFallAnimationWithDelay");
    }

    IEnumerator PlayFallAnimationWithDelay()
    {
        yield return null;
        transform.DOMoveY(transform.position.y, 1).From(transform.position.y + 1).SetEase(Ease.OutBounce);
    }

}
