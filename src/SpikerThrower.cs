using System.Collections;
using UnityEngine;

/// <summary>
/// Upgradable item that throws pooled spikes at the farthest enemy from its own position on a
/// repeating timer.
/// </summary>
public class SpikerThrower : MonoBehaviour, IUpgradable
{
    float delay;

    int spikeCount;

    public int level;

    [SerializeField] bool fullLevel;

    private void Awake()
    {
        Upgrade();
    }

    private void OnEnable()
    {
        StartCoroutine(nameof(ThrowSpike));
    }

    IEnumerator ThrowSpike()
    {
        yield return new WaitForSeconds(delay);

        // With no farthest enemy a spike switches itself off at once, so nothing is thrown.
        for (int i = 0; i < spikeCount; i++)
        {
            GameObject go = UniversalPool.current.GiveMeObject(PooledObject.Spike);
            go.transform.position = transform.position;

            if (spikeCount > 1)
            {
                yield return new WaitForSeconds(.2f);
            }
        }

        StartCoroutine(nameof(ThrowSpike));
    }

    /// <summary>
    /// Level 1 throws one spike every 2 seconds; level 6 throws three every 1 second.
    /// </summary>
    public void Upgrade()
    {
        level++;

        switch (level)
        {
            case 1:
                delay = 2f;
                spikeCount = 1;
                break;
            case 2:
                delay = 1.8f;
                spikeCount = 1;
                break;
            case 3:
                delay = 1.8f;
                spikeCount = 2;
                break;
            case 4:
                delay = 1.5f;
                spikeCount = 2;
                break;
            case 5:
                delay = 1.2f;
                spikeCount = 3;
                break;
            case 6:
                delay = 1f;
                spikeCount = 3;
                fullLevel = true;
                print("Full leveled");
                break;
            default:
                break;
        }
    }
}
