/*
 * On spawn, kills every non-null enemy from its serialized list plus the Targeter's enemyList,
 * skipping any with a BossDeath component, and destroys itself two seconds later.
 */
using System.Collections.Generic;
using UnityEngine;

public class Bomb : MonoBehaviour
{
    private float destroyDelay = 2;

    [SerializeField]
    private List<EnemyDeath> enemies;

    private Targeter targeter;


    // Start is called before the first frame update
    void Start()
    {
        Destroy(gameObject, destroyDelay);
        targeter = FindObjectOfType<Targeter>();
        enemies.AddRange(targeter.enemyList);
        foreach (var enemy in enemies)
        {
            if (enemy == null)
            {
                continue;
            }
            if (enemy.gameObject.GetComponent<BossDeath>() != null)
            {
                continue;
            }
            enemy.Death();
        }
    }

}
