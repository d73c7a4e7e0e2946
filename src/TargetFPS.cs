/*
 * Requests 60 frames per second and turns off vSync at startup.
 */
using UnityEngine;

public class TargetFPS : MonoBehaviour
{
    private void Awake()
    {
        Application.targetFrameRate = 60;
        QualitySettings.vSyncCount = 0;
    }
}
