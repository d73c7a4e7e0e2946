/*
 * Upgradable weapon that drops a pooled Devoted decoy at its own position every delay seconds and
 * copies its current range and distraction time into it. Awake applies level 1 through Upgrade.
 * Later upgrades shorten the delay and widen the range up to level 6. The drop coroutine restarts
 * itself, and a new chain starts on each enable.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DevotedDropper : MonoBehaviour , IUpgradable
{   
    float delay;
    public int level;
    float affectDistance;
    float distractDuration;
    [SerializeField]bool fullLevel;

    void Awake()
    {
        Upgrade();
    }

    void OnEnable()
    {
        StartCoroutine("DropDevoted");
    }

    IEnumerator DropDevoted()
    {
        yield return new WaitForSeconds(delay);
        GameObject devoted = UniversalPool.current.GiveMeObject(PooledObject.Devoted);
        devoted.transform.position = transform.position;

        Devoted devotedComponent = devoted.GetComponent<Devoted>();
        devotedComponent.affectDistance = affectDistance;
        devotedComponent.distractDuration = this.distractDuration;


        // Restarts itself to repeat the timed drop.
        StartCoroutine("DropDevoted");

    }

    public void Upgrade()
    {
        level++;
        // Level 1 sets all three values. Levels 2 to 6 change only delay and range, so
        // distractDuration stays 3. Level 7 and above hit default and change nothing. For example,
        // level 4 drops every 4.5s within 4.75 units.
        switch (level)
        {
            default:
                break;

            case 1:
                delay = 6f;
                affectDistance = 4;
                distractDuration = 3f;
                break;

            case 2:
                delay = 5.5f;
                affectDistance = 4.25f;
                break;

            case 3:
                delay = 5f;
                affectDistance = 4.50f;
                break;

            case 4:
                delay = 4.5f;
                affectDistance = 4.75f;
                break;

            case 5:
                delay = 4f;
                affectDistance = 5f;
                break;
            case 6:
                delay = 3.5f;
                affectDistance = 5.75f;
                fullLevel = true;
                print("Full leveled");
                break;
        }

    }
}
