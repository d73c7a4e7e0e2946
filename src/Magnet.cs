/*
 * Extends coin pickup range by a per-level amount. Awake calls Upgrade once, so a magnet starts at
 * level 1 adding 0.25. Each Upgrade raises the level; level 6 adds 2 and sets fullLevel, and later
 * levels keep 2.
 */
using UnityEngine;

public class Magnet : MonoBehaviour, IUpgradable
{
    public int level;
    private float increaseRate;
    public bool fullLevel;
    private void Awake()
    {
        Upgrade();
    }
    /// <summary>
    /// Adds to the caller's radius in place: a radius of 1 at level 3 becomes 1.75.
    /// </summary>
    public void IncreaseCoinRange(ref float radius)
    {
        radius = radius + increaseRate;
    }

    public void Upgrade()
    {
        level++;
        switch (level)
        {
            case 1:
                increaseRate = 0.25f;
                break;
            case 2:
                increaseRate = .5f;
                break;
            case 3:
                increaseRate = .75f;
                break;
            case 4:
                increaseRate = 1f;
                break;
            case 5:
                increaseRate = 1.5f;
                break;
            case 6:
                increaseRate = 2f;
                fullLevel = true;
                print("Full leveled");
                break;
            default:
                break;
        }
    }
}
