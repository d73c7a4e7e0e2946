using System.Collections;
using UnityEngine;

/// <summary>
/// Upgradable turret that shoots pooled balls from its own position, each at a random untargeted
/// enemy.
/// </summary>
public class BallShooter : MonoBehaviour, IUpgradable
{
    float delay;

    int ballCount;

    public int level;

    [SerializeField] bool fullLevel;

    private void Awake()
    {
        Upgrade();
    }

    private void OnEnable()
    {
        StartCoroutine(nameof(ShootBall));
    }

    IEnumerator ShootBall()
    {
        yield return new WaitForSeconds(delay);

        // A ball picks its enemy from the untargeted list without a check, so none is shot until
        // one exists.
        while (Targeter.current.unTargetedEnemiesList.Count == 0)
        {
            yield return null;
        }

        for (int i = 0; i < ballCount; i++)
        {
            // Each ball takes its enemy out of the list, so no more balls than enemies are shot.
            if (Targeter.current.unTargetedEnemiesList.Count == 0)
            {
                break;
            }

            GameObject ball = UniversalPool.current.GiveMeObject(PooledObject.Ball);
            ball.transform.position = transform.position;

            if (ballCount > 1)
            {
                yield return new WaitForSeconds(.2f);
            }
        }

        StartCoroutine(nameof(ShootBall));
    }

    /// <summary>
    /// Level 1 shoots one ball every 2.5 seconds; level 6 shoots four every 1 second.
    /// </summary>
    public void Upgrade()
    {
        level++;

        switch (level)
        {
            case 1:
                delay = 2.5f;
                ballCount = 1;
                break;
            case 2:
                delay = 2f;
                ballCount = 1;
                break;
            case 3:
                delay = 2f;
                ballCount = 2;
                break;
            case 4:
                delay = 1.5f;
                ballCount = 2;
                break;
            case 5:
                delay = 1.2f;
                ballCount = 3;
                break;
            case 6:
                delay = 1f;
                ballCount = 4;
                fullLevel = true;
                print("Full leveled");
                break;
            default:
                break;
        }
    }
}
