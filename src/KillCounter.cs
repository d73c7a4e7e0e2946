using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using TMPro;

/// <summary>
/// Singleton that counts kills toward each upgrade and raises the kill requirement after every
/// upgrade.
/// </summary>
public class KillCounter : MonoBehaviour
{
    [HideInInspector]
    public float killCount;//how many enemies you have killed since last upgrade
    public float totalKillCount; //totalKillCount
    public float requiredKills { get; private set; } = 13; //how many enemies can i kill for upgrade
    int killLevel = 1;
    int maximumLevel = 48;
    private bool doubleKillCount;

    private UpgradeBar upgradeBar;
    [SerializeField] private GameObject doubleKillImage;
    private float doubleKillCountDuration = 10f;

    public static KillCounter current;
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
        upgradeBar = FindObjectOfType<UpgradeBar>();
        doubleKillImage.SetActive(false);

        //if its the tutorial first time
        if (PlayerPrefs.GetInt("Tutorial") == 0)
        {
            requiredKills = 5;
        }
    }


    public void AddKill()
    {
        // With double kills a single kill adds 2, so killCount can overshoot requiredKills; the
        // excess is dropped by the reset to 0.
        if (doubleKillCount)
        {
            killCount += 2;
            totalKillCount += 2;
        }
        else
        {
            killCount++;
            totalKillCount++;
        }
        upgradeBar.SetBarValue();
        IsUpgradeTime();
    }

    private void IsUpgradeTime()
    {
        if (killCount < requiredKills)
        {
            return; //if kill count hasnt reached the required kills to trigger 
        }

        // Raised before the upgrade fires, so the next bar fill needs the new target.
        RequiredKillCountIncreaser();

        //Call the Upgrade Event
        killCount = 0;
        UpgradeEventSystem.current.CallUpgradeEvent();
    }

    private void RequiredKillCountIncreaser()
    {
        // The requirement stops growing at level 48; below level 40 each step adds 5, from level
        // 40 on it adds 10 (13 becomes 18 at level 2).
        if (killLevel == maximumLevel) return;
        killLevel++;

        if (killLevel < 40)
        {
            requiredKills += 5;
        }
        else
        {
            requiredKills += 10;
        }
    }

    public void DoubleKillCount()
    {
        // A running routine is stopped first, so each pickup gets its full duration.
        StopCoroutine(nameof(DoubleKillCountRoutine));
        StartCoroutine(nameof(DoubleKillCountRoutine));
    }

    private IEnumerator DoubleKillCountRoutine()
    {
        doubleKillImage.SetActive(true);
        doubleKillCount = true;

        yield return new WaitForSeconds(doubleKillCountDuration);

        doubleKillImage.SetActive(false);
        doubleKillCount = false;
    }
}
