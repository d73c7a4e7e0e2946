/*
 * Upgradable helper that, once a second, halves the speed of every enemy within its radius, while
 * looping tweens jiggle its graphic sideways and up. Each scan walks Targeter.current's enemy list
 * and picks the enemies in range. For each one it calls HalfTheSpeed on an EnemyMove child if
 * there is one, otherwise on a JellZombie child. Upgrade, run once in Awake, sets the radius for
 * each level.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

public class HulaHoop : MonoBehaviour,IUpgradable
{
    float refreshRate = 1f;
    float radius;
    public int level;
    bool fullLevel;
    float animSpeed = .15f;

    [SerializeField] GameObject GFX;

    private void OnEnable()
    {
        StartCoroutine(nameof(DecreaseEnemySpeed));
        // A fast 0.15 s sideways swing between -1.7 and 1.7 runs together with a 2.15 s rise from
        // 0 to 0.7; both yo-yo forever.
        GFX.transform.DOLocalMoveX(1.7f, animSpeed).SetEase(Ease.Linear).From(-1.7f).SetLoops(-1,LoopType.Yoyo);
        GFX.transform.DOLocalMoveY(.7f, animSpeed+2f).SetEase(Ease.Linear).From(0).SetLoops(-1, LoopType.Yoyo);
    }

    private void OnDisable()
    {
        GFX.transform.DOKill();
    }

    private void Awake()
    {
        Upgrade();
    }
    IEnumerator DecreaseEnemySpeed()
    {
        List<EnemyDeath> enemy = new List<EnemyDeath>();

        foreach (var item in Targeter.current.enemyList)
        {
            if (item == null) continue;

            if (Vector2.Distance(item.transform.position, transform.position) > radius) continue;

            enemy.Add(item);
        }

       
        foreach (var item in enemy)
        {
            if (item == null) continue;

            // EnemyMove takes priority when an enemy has both components.
            JellZombie jellySpherical = item.gameObject.GetComponentInChildren<JellZombie>();
            EnemyMove em = item.gameObject.GetComponentInChildren<EnemyMove>();
            if (em)
            {
                em.HalfTheSpeed();
            }else if (jellySpherical)
            {
                jellySpherical.HalfTheSpeed();
            }

        }

        yield return new WaitForSeconds(refreshRate);

        // Each pass starts a fresh coroutine after the wait, so the scan repeats every refreshRate
        // seconds.
        StartCoroutine(nameof(DecreaseEnemySpeed));
    }

    public void Upgrade()
    {
        level++;

        // The radius starts at 2 and grows by 0.4 per level, so level 6 gives 4. Levels above 6
        // leave it unchanged.
        switch (level)
        {
            case 1:
                radius = 2f;
                break;
            case 2:
                radius += .4f;
                break;
            case 3:
                radius += .4f;
                break;
            case 4:
                radius += .4f;
                break;
            case 5:
                radius += .4f;
                break;
            case 6:
                radius += .4f;
                fullLevel = true;
                print("Full leveled");
                break;
            default:
                break;
        }
    }

}
