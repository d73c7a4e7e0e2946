using System.Collections;
using UnityEngine;

/// <summary>
/// Upgradable item that strikes random untargeted enemies with pooled lightnings on a repeating
/// timer.
/// </summary>
public class LightningMaker : MonoBehaviour, IUpgradable
{
    float delay;

    int lightningCount;

    public int level;

    [SerializeField] bool fullLevel;

    private void Awake()
    {
        Upgrade();
    }

    private void OnEnable()
    {
        StartCoroutine(nameof(MakeLightning));
    }

    IEnumerator MakeLightning()
    {
        yield return new WaitForSeconds(delay);

        // A lightning with no untargeted enemy switches itself off, so none is made until one
        // exists.
        while (Targeter.current.unTargetedEnemiesList.Count == 0)
        {
            yield return null;
        }

        for (int i = 0; i < lightningCount; i++)
        {
            // The lightning moves itself onto its enemy when enabled, so its position is not set
            // here.
            UniversalPool.current.GiveMeObject(PooledObject.Lightning);

            if (lightningCount > 1)
            {
                yield return new WaitForSeconds(.2f);
            }
        }

        StartCoroutine(nameof(MakeLightning));
    }

    /// <summary>
    /// Level 1 strikes once every 4 seconds; level 6 strikes three times every 2 seconds.
    /// </summary>
    public void Upgrade()
    {
        level++;

        switch (level)
        {
            case 1:
                delay = 4f;
                lightningCount = 1;
                break;
            case 2:
                delay = 3.5f;
                lightningCount = 1;
                break;
            case 3:
                delay = 3.5f;
                lightningCount = 2;
                break;
            case 4:
                delay = 3f;
                lightningCount = 2;
                break;
            case 5:
                delay = 2.5f;
                lightningCount = 3;
                break;
            case 6:
                delay = 2f;
                lightningCount = 3;
                fullLevel = true;
                print("Full leveled");
                break;
            default:
                break;
        }
    }
}
