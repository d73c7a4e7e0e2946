/*
 * Asset holding one enemy type's tuning: health, follow and rush speeds, game-over distance, and
 * gem and coin rewards.
 */
using UnityEngine;

[CreateAssetMenu(fileName ="EnemyProperties",menuName ="NormalEnemyProperteis")]
public class EnemyProperties : ScriptableObject
{
    public float health;
    public float followSpeed;
    public float rushSpeed;
    public float gameOverDistance;
    public int gemValue;
    public int coinValue;
}
