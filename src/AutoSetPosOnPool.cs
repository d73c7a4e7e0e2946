/*
 * Restores the local position captured in Start each time a pooled object is re-enabled, skipping
 * the restore while the captured value is zero.
 */
using UnityEngine;

public class AutoSetPosOnPool : MonoBehaviour
{
    Vector2 localPos = new Vector2(0,0);
    void OnEnable()
    {
        if (localPos != Vector2.zero)
        {
            transform.localPosition = localPos;
        }
    }
    void Start()
    {
        localPos = transform.localPosition;
    }
}
