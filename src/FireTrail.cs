/*
 * Drops bursts of fire objects behind their owner on a fixed timer. StartFireTrailRoutine launches
 * TrailStart every repeatDelay seconds without waiting for it to finish. TrailStart places count
 * fires, one every 0.1 seconds, and PoolFire supplies them by reusing inactive instances. Awake
 * finds the UniversalMove object the fires are parented to and applies level 1 through Upgrade.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class FireTrail : MonoBehaviour, IUpgradable
{
    [SerializeField] private GameObject fire;
    private Transform universalMove;
    
    /// <summary>
    /// The pool grows only when every pooled fire is active, so its size follows the most fires
    /// alive at once.
    /// </summary>
    private List<GameObject> firePool = new List<GameObject>();
    private float repeatDelay;
    private float count;

    private Vector3 fireTrailOffset = new Vector3(0, -0.5f, 0);

    public int level;
    [SerializeField] private bool fullLevel;

    private void Awake()
    {
        universalMove = GameObject.Find("UniversalMove").transform;
        Upgrade();
    }
    private void OnEnable()
    {
        StartCoroutine(nameof(StartFireTrailRoutine));
    }
    private IEnumerator StartFireTrailRoutine()
    {
        StartCoroutine(nameof(TrailStart));
        yield return new WaitForSeconds(repeatDelay);
        // Each burst lasts count times 0.1 seconds, which is at most 2.2 seconds for 22 fires.
        // With the fixed 5 second repeat, bursts do not overlap.
        StartCoroutine(nameof(StartFireTrailRoutine));
    }
    private GameObject PoolFire()
    {
        foreach (var item in firePool)
        {
            // The first inactive instance is taken and reactivated here, before the caller moves
            // it.
            if (!item.activeInHierarchy)
            {
                item.SetActive(true);
                return item;
            }
        }

        GameObject newFire = Instantiate(fire);

        firePool.Add(newFire);

        return newFire;
    }
    private IEnumerator TrailStart()
    {
        AudioManager.current.Play("Fire", this);
        for (int i = 0; i < count; i++)
        {
            GameObject newFire = PoolFire();

            newFire.transform.position = transform.position + fireTrailOffset;
            // The parent is set after the position, and SetParent keeps the world position by
            // default. The fire therefore stays where it was dropped and from then on moves with
            // UniversalMove.
            newFire.transform.SetParent(universalMove);

            yield return new WaitForSeconds(0.1f);
        }
    }
    public void Upgrade()
    {
        level++;

        // Only count changes with level: 5, 8, 12, 15, 20, then 22 fires per burst. repeatDelay
        // stays at 5 seconds at every level.
        switch (level)
        {
            case 1:
                repeatDelay = 5f;
                count = 5f;
                break;

            case 2:
                repeatDelay = 5f;
                count = 8f;
                break;

            case 3:
                repeatDelay = 5f;
                count = 12f;
                break;

            case 4:
                repeatDelay = 5f;
                count = 15f;
                break;

            case 5:
                repeatDelay = 5f;
                count = 20f;
                break;

            case 6:
                repeatDelay = 5f;
                count = 22f;
                fullLevel = true;
                print("Full leveled");
                break;
        }
    }
}
