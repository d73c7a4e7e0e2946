using UnityEngine;
using DG.Tweening;

public class Spit : MonoBehaviour
{

    private Vector2 initialPose = Vector2.zero;
    
    private Vector2 targetPos = new Vector2(5, 10);
    float duration = 3f;
    
    private void Awake()
    {
        // Starts hidden, so the object only appears when something activates it.
        Disable();
    }
    private void OnEnable()
    {

        // Caches the first local position, so every activation replays the same path.
        if (initialPose == Vector2.zero)
        {
            initialPose = transform.localPosition;
        }
        // Snaps to initialPose, waits 0.2s, moves to targetPos over 3s, then deactivates.
        transform.DOLocalMove(targetPos, duration)
            .From(initialPose, true)
            .SetDelay(.2f)
            .OnComplete(Disable);
    }

    private void Disable()
    {
        gameObject.SetActive(false);
    }
}
