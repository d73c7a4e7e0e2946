/*
 * Pauses time and raises OnUpgradeTime when an upgrade is earned, unless the game is over.
 * OnEventOver closes the upgrade canvas, resumes time and resets the upgrade bar. EventTimer runs
 * a three-second unscaled countdown that does the same closing while timerIsActive is set.
 */
using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using System;

public class UpgradeEventSystem : MonoBehaviour
{
    public static UpgradeEventSystem current;

    //Timer
    private bool timerIsActive;
    private float timer;
    private float timeOver = 3f;
    //Upgrade Bar script 
    private UpgradeBar upgradeBar;

    //Event
    public event Action OnUpgradeTime;

    void Awake()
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

        upgradeBar = FindObjectOfType<UpgradeBar>();
    }
    public void CallUpgradeEvent()
    {
        // No upgrade is offered once the game is over.
        if (DeathEvent.current.gameIsOver) return;

        TimeScaler.current.PauseTime(this);

        OnUpgradeTime?.Invoke();
    }

    public void OnEventOver()
    {
        //Deactive Upgrade UI..
        MenuManager.current.DeActiveUpgradeCanvas();

        //Reset The time
        TimeScaler.current.ResetTime(this);

        upgradeBar.RestUpgradeBar();
    }

    //TimeOver
    void EventTimer()
    {
        if (!timerIsActive) return;

        // Unscaled time is used because the countdown runs while the upgrade pause holds timeScale
        // at 0.
        timer += Time.unscaledDeltaTime;
        if (timer > timeOver)
        {
            MenuManager.current.DeActiveUpgradeCanvas();

            //Resets
            timerIsActive = false;
            timer = 0;

            TimeScaler.current.ResetTime(this);
            return;
        }

    }
}
