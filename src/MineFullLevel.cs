/*
 * Defines a mine with a range of 6 that, on its first Explode, kills each listed enemy whose
 * offset position is within range and not to the right of the mine, and whose raw y lies strictly
 * between -1 and 1. It then destroys itself after 0.2 seconds.
 */
using System.Collections.Generic;
using UnityEngine;

public class MineFullLevel : Mine
{
    float yValue = 1;
    void Awake()
    {
        damageRange = 6;
    }
    public override void Explode()
    {
        if (triggered)
            return;
        triggered = true;
        print("BOOOOOOOOOOOOOOOOOM");
        // Matches are collected before any Death call, so the scan runs over the list as it stood
        // when the mine went off.
        List<EnemyDeath> enemyList = new List<EnemyDeath>();
        foreach (var enemy in targeter.enemyList)
        {
            if (enemy == null)
                continue;
            if (Vector2.Distance(enemy.gameObject.transform.position + enemyPivotOffsetVector, transform.position) > damageRange)
                continue;
            if ((enemy.gameObject.transform.position + enemyPivotOffsetVector - transform.position).x > 0)
                continue;
            if (enemy.transform.position.y >= yValue || enemy.transform.position.y <= -yValue)
                continue;


            enemyList.Add(enemy);
        }

        foreach (EnemyDeath item in enemyList)
        {
            item.Death(true, true);
        }

        var dest = 0.2f;
        Destroy(gameObject, dest);
    }
    void OnDrawGizmos()
    {
        Gizmos.color = Color.cyan;
        Gizmos.DrawWireSphere(transform.position, damageRange);
    }
}
