/*
 * Spawns a molotov from the shared pool whenever the targeter has a closest right-side enemy,
 * waiting throwDelay seconds between throws. Each Upgrade grows damageRadius, which Molotov
 * instances read when they are enabled.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MolotovDopper : MonoBehaviour, IUpgradable
{
    [SerializeField] GameObject Molotov;
    Targeter targeter;

    float throwDelay = 2;
    public float damageRadius = 1.5f;

    public int level;
    bool fullLevel;
    void OnEnable()
    {
        StartCoroutine("DropMolotov");
    }

    void Start()
    {
        // Start applies level 1 and sets the radius to 1.5; each later call adds 0.3 up to level
        // 6, e.g. 1.5 + 5 × 0.3 = 3.0, and calls past level 6 change nothing.
        Upgrade();
    }

    IEnumerator DropMolotov()
    {
        while (Targeter.current.rightSideClosestEnemy == null)
        {
            yield return null;
        }
        UniversalPool.current.GiveMeObject(PooledObject.Molotov);


        yield return new WaitForSeconds(throwDelay);
        StartCoroutine("DropMolotov");
    }

    public void Upgrade()
    {
        level++;
        switch (level)
        {
            case 1:
                damageRadius = 1.5f;
                break;
            case 2:
                damageRadius += 0.3f;
                break;
            case 3:
                damageRadius += 0.3f;
                break;
            case 4:
                damageRadius += 0.3f;
                break;
            case 5:
                damageRadius += 0.3f;
                break;
            case 6:
                damageRadius += 0.3f;
                fullLevel = true;

                print("Full leveled");
                break;
            default:
                break;
        }
    }
}
