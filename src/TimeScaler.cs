using UnityEngine;

using System;

/// <summary>
/// Singleton that every pause and unpause goes through; callers are passed only for logging.
/// </summary>
public class TimeScaler : MonoBehaviour
{
    public static TimeScaler current;


    //an event to use when time is freezed
    public Action OnTimeFreezed;
    //an event to use when time is unfreezed
    public Action OnTimeUnFreezed;


    [SerializeField] private bool LogTimeChange;


    private void Awake()
    {
        if (current != null && current != this)
        {
            Destroy(gameObject);
            return;
        }
        else
        {
            current = this;
        }
    }

    // the main reason is to log who is calling, Inspector
    public void PauseTime(MonoBehaviour calllerScript)
    {
        // Listeners run before timeScale changes, so they still see the previous scale.
        OnTimeFreezed?.Invoke();

        // No reference counting: any ResetTime undoes every pause, whichever script made it.
        Time.timeScale = 0f;
        if (LogTimeChange)
        {
            print("Time paused by" + calllerScript.name + " Script");
        }
    }

    //the main reason is to log who is calling, Inspector
    public void ResetTime(MonoBehaviour calllerScript)
    {
        OnTimeUnFreezed?.Invoke();

        Time.timeScale = 1f;
        if (LogTimeChange)
        {
            print("Time Reset by" + calllerScript.name + " Script");
        }
    }
}
