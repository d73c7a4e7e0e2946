/*
 * Targets for animation events that shake the camera; both pass 0.2 first, and the strong version
 * passes 0.5 where the normal one passes 0.05.
 */
using UnityEngine;

public class ShakeCameraAnimationEvent : MonoBehaviour
{
    public void ____________()
    {
    }

    public void ShakeCamera()
    {
        CameraShaker.current.ShakeThCamera(0.2f, 0.05f);
    }

    public void StrongShake()
    {
        CameraShaker.current.ShakeThCamera(0.2f, 0.5f);
    }
}
