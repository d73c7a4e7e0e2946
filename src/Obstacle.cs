/*
 * Raises stuck and unstuck events on PlayerObstacleStuck as the player enters and leaves a circle
 * around the obstacle; ExecuteInEditMode makes Update and the gizmos also run in the editor.
 */
using UnityEngine;

[ExecuteInEditMode]
public class Obstacle : MonoBehaviour
{
    [Header("Obstacle Properties")]
    [SerializeField]
    private float radius = .5f;

    [SerializeField]
    private float stuckPointOffestToLeft = .8f;


    [Header("Player")]
    private Transform playerTransform;
    private PlayerObstacleStuck playerObstacleStuck;
    private float playerDistance;
    private bool playerIsStuck = false;
    private void Awake()
    {
        playerTransform = FindObjectOfType<InputReader>().gameObject.transform;
        playerObstacleStuck = FindObjectOfType<PlayerObstacleStuck>();
    }

    // Update is called once per frame
    void Update()
    {
        CallStuckEvents();
    }

    private void CallStuckEvents()
    {
        // While the player is inside the radius with z at 0, OnStuckEvent fires every frame. Once
        // stuck, reaching the radius or farther clears the flag and fires OnUnStuckEvent once.
        // Being inside the radius with a nonzero z returns early, so a stuck player stays stuck.
        playerDistance = Vector2.Distance(playerTransform.position, transform.position);
        if (playerDistance <= radius)
        {
            if (playerTransform.position.z != 0)
            {
                return;
            }
            playerObstacleStuck.OnStuckEvent?.Invoke();
            playerIsStuck = true;
        }
        if (playerIsStuck)
        {
            if (playerDistance < radius)
            {
                return;
            }
            playerIsStuck = false;

            playerObstacleStuck.OnUnStuckEvent?.Invoke();

        }
    }

    private void OnDrawGizmos()
    {


        // This first sphere uses the prior gizmo color; the red dot marks the stuck point, offset
        // left, at the player's y and z.
        Gizmos.DrawWireSphere(transform.position, radius);
        Gizmos.color = Color.red;
        Gizmos.DrawWireSphere(new Vector3(transform.position.x - stuckPointOffestToLeft, playerTransform.position.y, playerTransform.position.z), .1f);

    }
}
