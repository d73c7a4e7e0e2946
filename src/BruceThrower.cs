using System.Collections;
using UnityEngine;

/// <summary>
/// Upgradable item that throws pooled bruces at the farthest enemy from its own position on a
/// repeating timer.
/// </summary>
public class BruceThrower : MonoBehaviour, IUpgradable
{
    float delay;

    int bruceCount;

    public int level;

    [SerializeField] bool fullLevel;

    private void Awake()
    {
        Upgrade();
    }

    private void OnEnable()
    {
        StartCoroutine(nameof(ThrowBruce));
    }

    IEnumerator ThrowBruce()
    {
        yield return new WaitForSeconds(delay);

        // With no farthest enemy a bruce switches itself off at once, so nothing is thrown.
        for (int i = 0; i < bruceCount; i++)
        {
            GameObject go = UniversalPool.current.GiveMeObject(PooledObject.Bruce);
            go.transform.position = transform.position;

            if (bruceCount > 1)
            {
                yield return new WaitForSeconds(.2f);
            }
        }

        StartCoroutine(nameof(ThrowBruce));
    }

    /// <summary>
    /// Level 1 throws one bruce every 2.5 seconds; level 6 throws three every 1.2 seconds.
    /// </summary>
    public void Upgrade()
    {
        level++;

        switch (level)
        {
            case 1:
                delay = 2.5f;
                bruceCount = 1;
                break;
            case 2:
                delay = 2.2f;
                bruceCount = 1;
                break;
            case 3:
                delay = 2.2f;
                bruceCount = 2;
                break;
            case 4:
                delay = 1.8f;
                bruceCount = 2;
                break;
            case 5:
                delay = 1.5f;
                bruceCount = 3;
                break;
            case 6:
                delay = 1.2f;
                bruceCount = 3;
                fullLevel = true;
                print("Full leveled");
                break;
            default:
                break;
        }
    }
}
