/*
 * Asks Unity to target 60 frames per second when this component wakes.
 */
using UnityEngine;

public class FrameRate : MonoBehaviour
{
    private void Awake()
    {
        Application.targetFrameRate = 60;
    }
}
