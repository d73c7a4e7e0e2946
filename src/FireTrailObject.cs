using UnityEngine;

public class FireTrailObject : MonoBehaviour
{
    private float damage = 10f;
    /// <summary>
    /// Damages an enemy that enters; a collider with no EnemyDeath in its children, such as the
    /// player's, is left alone.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D collision)
    {
        EnemyDeath enemyDeath = collision.gameObject.GetComponentInChildren<EnemyDeath>();
        if (enemyDeath != null)
        {
            enemyDeath.TakeDamage(damage);
        }
    }

}
