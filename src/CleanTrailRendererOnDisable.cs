/*
 * Clears the TrailRenderer whenever the object is disabled, so re-enabling starts without an old
 * trail.
 */
using UnityEngine;

public class CleanTrailRendererOnDisable : MonoBehaviour
{
    TrailRenderer trail;
    void Awake()
    {
        trail = GetComponent<TrailRenderer>();
    }
    void OnDisable()
    {
        trail.Clear();
    }
}
