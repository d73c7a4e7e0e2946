/*
 * Decoy that pulls nearby enemies to itself. Each enable starts configuration. It waits a frame,
 * parents the decoy under UniversalMove if it has no parent, gathers every RetargetAndKill within
 * affectDistance and points them at this transform. After distractDuration they are pointed back
 * at the player, and after 10 seconds the decoy disables itself. DevotedDropper sets both
 * distances right after taking it from the pool.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Devoted : MonoBehaviour
{
    List<RetargetAndKill> inRangeRetargatbles = new List<RetargetAndKill>();
    float killAllEnemiesAndDisableDelay = 10f;
    [HideInInspector] public float affectDistance;
    public float distractDuration;

    Transform universalMove;
    void OnEnable()
    {
        StartCoroutine("configuration");
        
    }

    IEnumerator configuration()
    {
        // The one frame wait gives the spawner time to set position and affectDistance before they
        // are read.
        yield return null;

        // Empties the list left from a previous activation.
        inRangeRetargatbles.Clear();

        //If there is no Parent to set
        if(transform.parent == null)
        {
            universalMove = GameObject.Find("UniversalMove").transform;
            transform.SetParent(universalMove);
        }

        List<RetargetAndKill> retargatableObjects = new List<RetargetAndKill>();
        retargatableObjects.AddRange(FindObjectsOfType<RetargetAndKill>());

        foreach (RetargetAndKill retargatable in retargatableObjects)
        {
            // Uses a strict comparison, so an enemy exactly at affectDistance is still included.
            if (Vector2.Distance(retargatable.transform.position, transform.position) > affectDistance)
            {
                continue;

            }

            inRangeRetargatbles.Add(retargatable);

        }

        foreach (RetargetAndKill retargatable in inRangeRetargatbles)
        {
            retargatable.ChangeTheTarget(transform);
        }


        Invoke("ResetTargetToPlayer", distractDuration);
        Invoke("DisableGameObject", killAllEnemiesAndDisableDelay);

    }

    void ResetTargetToPlayer()
    {
        Transform PlayerTransform = Refrences.current.player.transform;

        if (inRangeRetargatbles.Count == 0)
        {
            return;
        }

        foreach (RetargetAndKill retargatable in inRangeRetargatbles)
        {

            // Skips enemies destroyed during the distraction.
            if (retargatable == null)
            {
                continue;
            }

            retargatable.ChangeTheTarget(PlayerTransform);

        }
    }
    void DisableGameObject()
    {
        gameObject.SetActive(false);
    }

    void OnDrawGizmos()
    {
        Gizmos.DrawWireSphere(transform.position, affectDistance);
    }
}
