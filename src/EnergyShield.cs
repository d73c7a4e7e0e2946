/*
 * Cycles a shield on and off repeatedly. While enabled, ActiveShield plays a sound, turns on the
 * collider and sprite for duration seconds, turns them off for delay seconds, then starts itself
 * again. Awake calls Upgrade once, which from a level of zero applies the level 1 timings before
 * OnEnable starts the cycle.
 */
using System.Collections;
using UnityEngine;

public class EnergyShield : MonoBehaviour, IUpgradable
{
    private float delay;
    private float duration;
    private CircleCollider2D circleCollider;
    private SpriteRenderer spriteRenderer;

    public int level;
    public bool fullLevel;

    private void Awake()
    {
        circleCollider = GetComponent<CircleCollider2D>();
        spriteRenderer = GetComponent<SpriteRenderer>();

        Upgrade();
    }
    private void OnEnable()
    {
        StartCoroutine(nameof(ActiveShield));
    }
    private IEnumerator ActiveShield()
    {
        AudioManager.current.Play("EnergyShield", this);
        ToggleRelatedComponents(true);
        yield return new WaitForSeconds(duration);
        ToggleRelatedComponents(false);
        yield return new WaitForSeconds(delay);
        // A new coroutine is started instead of a loop, so any timing changed by Upgrade is used
        // the next time a wait reads it.
        StartCoroutine(nameof(ActiveShield));
    }
    private void ToggleRelatedComponents(bool enabled)
    {
        circleCollider.enabled = enabled;
        spriteRenderer.enabled = enabled;
    }
    public void Upgrade()
    {
        level++;

        // Levels 2 to 5 each add one second, so the shield stays up for 3, 4, 5, 6 and then 7
        // seconds with a 10 second gap. Level 6 jumps to 10 seconds up and 15 down. A level above
        // 6 changes nothing.
        switch (level)
        {
            case 1:
                delay = 10;
                duration = 3;
                break;

            case 2:
                duration += 1;
                break;

            case 3:
                duration += 1;
                break;

            case 4:
                duration += 1;
                break;

            case 5:
                duration += 1;
                break;

            case 6:
                delay = 15;
                duration = 10;
                fullLevel = true;
                print("Full leveled");
                break;
        }
    }
}
