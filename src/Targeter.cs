/*
 * Keeps a registry of enemies and, every 0.2 seconds from Start, picks the nearest enemy within 6
 * units on each side of this object and the farthest enemy inside a fixed 14 by 7 area. Enemies
 * join both lists through AddThisEnemyToEnemyList and leave both through
 * RemoveThisEnemyFromEnemyList. Other scripts read the results through the static current, which
 * is set in Awake by the last instance to wake.
 */
using System.Collections.Generic;
using UnityEngine;

public class Targeter : MonoBehaviour
{
    public static Targeter current;

    private float maximumTargetingDistance = 6f;

    [field: SerializeField]
    public EnemyDeath leftSideClosestEnemy { get; private set; }

    [field: SerializeField]
    public EnemyDeath rightSideClosestEnemy { get; private set; }

    [field: SerializeField]
    public EnemyDeath farthestEnemy { get; private set; }

    public List<EnemyDeath> enemyList = new List<EnemyDeath>();
    public List<EnemyDeath> unTargetedEnemiesList = new List<EnemyDeath>();

    private float repeatRate = .2f;
    private void Awake()
    {
        current = this;
    }
    private void Start()
    {
        InvokeRepeating(nameof(FindTheClosestAndFarthesEnemy), 0, repeatRate);
    }
    public void AddThisEnemyToEnemyList(EnemyDeath thisEnemyDeath)
    {
        enemyList.Add(thisEnemyDeath);
        // There is no duplicate check: adding an enemy twice lists it twice, and one removal takes
        // out only a single copy.
        unTargetedEnemiesList.Add(thisEnemyDeath);
    }
    public void RemoveThisEnemyFromEnemyList(EnemyDeath thisEnemyDeath)
    {
        if (enemyList.Contains(thisEnemyDeath))
        {
            enemyList.Remove(thisEnemyDeath);
        }
        if (unTargetedEnemiesList.Contains(thisEnemyDeath))
        {
            unTargetedEnemiesList.Remove(thisEnemyDeath);
        }
    }
    private void FindTheClosestAndFarthesEnemy()
    {
        float distanceForRightSide = float.PositiveInfinity;
        float distanceForLeftSide = float.PositiveInfinity;

        // Cleared on each pass, so a side stays null when no enemy on it is within range.
        rightSideClosestEnemy = null;
        leftSideClosestEnemy = null;
        foreach (var enemy in enemyList)
        {
            if (enemy == null)
            {
                continue;
            }
            if (Vector2.Distance(transform.position, enemy.transform.position) > maximumTargetingDistance)
            {
                continue;
            }

            // An enemy at exactly this object's x counts as the right side.
            if ((enemy.transform.position - transform.position).x >= 0)
            {
                if (Vector2.Distance(transform.position, enemy.transform.position) < distanceForRightSide)
                {
                    distanceForRightSide = Vector2.Distance(transform.position, enemy.transform.position);
                    rightSideClosestEnemy = enemy;
                }
            }
            else
            {
                if (Vector2.Distance(transform.position, enemy.transform.position) < distanceForLeftSide)
                {
                    distanceForLeftSide = Vector2.Distance(transform.position, enemy.transform.position);
                    leftSideClosestEnemy = enemy;
                }
            }
        }


        // This search has no 6-unit limit; its area check uses world coordinates, not distance
        // from this object.
        farthestEnemy = null;
        float furthestDistance = 0;

        foreach (var enemy in enemyList)
        {
            if (enemy == null)
                return;

            var collectedDistance = Vector2.Distance(transform.position, enemy.transform.position);
            if (collectedDistance > furthestDistance)
            {
                float xBoundry = 7f;
                float yBoundry = 3.5f;
                // The bounds are strict, so an enemy at (6.5, 3) qualifies and one at (7, 0) does
                // not.
                if (enemy.transform.position.x < xBoundry && enemy.transform.position.x > -xBoundry &&
                    enemy.transform.position.y < yBoundry && enemy.transform.position.y > -yBoundry)
                {
                    furthestDistance = collectedDistance;
                    farthestEnemy = enemy;
                }
            }
        }
    }
}
