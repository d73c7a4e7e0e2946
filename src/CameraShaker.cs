/*
 * Shakes the camera's position with DOTween and is reachable through a static instance.
 */
using DG.Tweening;
using UnityEngine;

public class CameraShaker : MonoBehaviour
{
    public static CameraShaker current;
    [SerializeField] private bool cameraIsShaking;

    private void Awake()
    {
        current = this;
    }
    public void ShakeThCamera(float duraion = 5, float strenght= .05f)
    {
        // A shake requested while one is running is ignored, and OnShakeDone clears the flag when
        // it completes.
        if (cameraIsShaking){return;}
        transform.DOShakePosition(duraion, strenght).OnComplete(OnShakeDone);
        cameraIsShaking = true;
    }

    public void OnShakeDone()
    {
        cameraIsShaking = false;
    }
}
