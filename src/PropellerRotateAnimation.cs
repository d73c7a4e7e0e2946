/*
 * Spins each listed propeller endlessly, turning 180 degrees about local Z every 0.1 seconds.
 */
using DG.Tweening;
using UnityEngine;

public class PropellerRotateAnimation : MonoBehaviour
{
    [SerializeField] private GameObject[] propillers;

    private void Start()
    {
        for (int i = 0; i < propillers.Length; i++)
        {
            // Incremental looping adds another 180 degrees each cycle instead of snapping back,
            // and the linear ease keeps the speed constant.
            propillers[i].transform.DOLocalRotate(new Vector3(0, 0, 180), 0.1f).SetLoops(-1, LoopType.Incremental).SetEase(Ease.Linear);
        }
    }
}
