using System.Collections.Generic;
using UnityEngine;

public class SpitFallGroup : MonoBehaviour
{
    [SerializeField] private List<GameObject> fallenSpits;
    private GameObject selected;
    private Transform playerTransform;

    private void Awake()
    {

        playerTransform = Refrences.current.player.transform;
    }



    private void OnEnable()
    {
        // One random spit is left off, leaving a gap in the pattern.
        selected = fallenSpits[Random.Range(0, fallenSpits.Count)];
        int i = 0;
        foreach (var spit in fallenSpits)
        {
            i++;
            spit.SetActive(spit != selected);
            // 2 % i is zero only for i of 1 and 2, so just the first two spits are moved onto the
            // player.
            if (2 % i == 0)
            {
                spit.transform.position = playerTransform.position;
            }

        }
        // From 3 seconds on, the group checks once a second and disables itself once every spit is
        // inactive; the check of an earlier enable is cancelled first.
        CancelInvoke();
        InvokeRepeating("DisableCheck", 3f, 1);
    }

    private void DisableCheck()
    {
        foreach (var spit in fallenSpits)
        {
            if (spit.activeInHierarchy)
            {
                return;
            }
        }
        gameObject.SetActive(false);
    }


}
