using System.Collections;
using UnityEngine;

/// <summary>
/// Upgradable item that takes pooled projectiles on a repeating timer; each level up to 6 sets the
/// delay before a batch and how many the batch holds.
/// </summary>
public abstract class ItemThrower : MonoBehaviour, IUpgradable
{
    float delay;

    int count;

    public int level;

    [SerializeField] bool fullLevel;

    /// <summary>The delay before each batch at levels 1 to 6.</summary>
    protected abstract float[] Delays { get; }

    /// <summary>The projectiles in a batch at levels 1 to 6.</summary>
    protected abstract int[] Counts { get; }

    protected abstract PooledObject Projectile { get; }

    /// <summary>
    /// A projectile that picks a random untargeted enemy as it is enabled: none is taken until one
    /// exists, and no more than there are enemies.
    /// </summary>
    protected virtual bool NeedsUntargetedEnemy => false;

    /// <summary>Whether a projectile is placed at the item; a lightning moves itself onto its enemy.</summary>
    protected virtual bool PlacedAtItem => true;

    private void Awake()
    {
        Upgrade();
    }

    private void OnEnable()
    {
        StartCoroutine(nameof(Throw));
    }

    IEnumerator Throw()
    {
        yield return new WaitForSeconds(delay);

        while (NeedsUntargetedEnemy && Targeter.current.unTargetedEnemiesList.Count == 0)
        {
            yield return null;
        }

        for (int i = 0; i < count; i++)
        {
            if (NeedsUntargetedEnemy && Targeter.current.unTargetedEnemiesList.Count == 0)
            {
                break;
            }

            GameObject go = UniversalPool.current.GiveMeObject(Projectile);
            if (PlacedAtItem)
            {
                go.transform.position = transform.position;
            }

            // Batches of more than one are spaced 0.2 seconds apart.
            if (count > 1)
            {
                yield return new WaitForSeconds(.2f);
            }
        }

        StartCoroutine(nameof(Throw));
    }

    /// <summary>
    /// Raises the level; levels above 6 change nothing.
    /// </summary>
    public void Upgrade()
    {
        level++;

        if (level > 6)
        {
            return;
        }

        delay = Delays[level - 1];
        count = Counts[level - 1];

        if (level == 6)
        {
            fullLevel = true;
            print("Full leveled");
        }
    }
}
