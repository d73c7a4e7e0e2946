/*
 * Upgradable drone that shakes in a loop and sweeps between world x -2 and 2. Start plays its
 * sound, applies level 1 and begins LaunchMissle. LaunchMissle waits until Targeter lists
 * untargeted enemies, spawns up to missileCount pooled missiles but no more than that list's
 * count, then waits 3s and restarts. Each upgrade from level 2 to 6 adds one missile.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public class Drone : MonoBehaviour , IUpgradable
{
    float delay = 3;
    float xMoveBoundry = 2;

    int missileCount;
    [SerializeField] GameObject missile;
    int currentMissileIndex;
    public int level;
    bool fullLevel;

    // Start is called before the first frame update
    void Start()
    {
        AudioManager.current.Play("Drone", this);
        Upgrade();
        StartCoroutine("LaunchMissle");
        transform.DOShakePosition(2, .7f, 2 ,90,false, false).SetLoops(-1, LoopType.Yoyo);


        // Absolute world x, not relative to the start. It runs linearly from -2 to 2 in 1 second
        // and back again.
        transform.DOMoveX(xMoveBoundry, 1).From(-xMoveBoundry).SetEase(Ease.Linear).SetLoops(-1, LoopType.Yoyo);
        
    }


    IEnumerator LaunchMissle()
    {
        while (Targeter.current.unTargetedEnemiesList.Count == 0)
        {
            yield return null;
        }

        currentMissileIndex = 0;
        for (int i = 0; i < missileCount; i++)
        {
            // Counts from 1 so the list size caps the volley. For example, with 2 untargeted
            // enemies and missileCount 4, two missiles spawn and the third pass breaks because 2 <
            // 3.
            currentMissileIndex++;

            if(Targeter.current.unTargetedEnemiesList.Count < currentMissileIndex)
            {
                break;
            }

            GameObject missile = UniversalPool.current.GiveMeObject(PooledObject.Missile);
            missile.transform.position = transform.position;
        }

        yield return new WaitForSeconds(delay);
        StartCoroutine("LaunchMissle");
    }



    public void Upgrade()
    {
        level++;

        // Level 1 sets one missile and each level from 2 to 6 adds one, giving 6 at level 6.
        // Higher levels change nothing.
        switch (level)
        {
            default:
                break;

            case 1:
                missileCount = 1;
                break;

            case 2:
                missileCount += 1;
                break;

            case 3:
                missileCount += 1;
                break;

            case 4:
                missileCount += 1;
                break;
            case 5:
                missileCount += 1;
                break;
            case 6:
                missileCount += 1;
                fullLevel = true;
                print("Full leveled");
                break;
        }
    }
}
