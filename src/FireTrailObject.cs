using UnityEngine;

public class FireTrailObject : MonoBehaviour
{
    private float damage = 10f;
    /// <summary>
    /// Damages anything that enters and expects every collider it touches to have an EnemyDeath in
    /// its children.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D collision)
    {
        collision.gameObject.GetComponentInChildren<EnemyDeath>().TakeDamage(damage);
    }

}
