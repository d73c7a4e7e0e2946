/*
 * Ends the game when this enemy comes within gameOverDistance of the player in 2D, with the
 * distance read from EnemyProperties in Awake. The check only applies while the player is at z 0.
 * With checkForSpriteLayer on, the two sorting orders must also differ by at most 1, which fakes
 * depth. A hit fires OnDeath and the global death event. The check runs every frame, so it fires
 * again on each frame the condition holds.
 */
using UnityEngine;
using UnityEngine.Rendering;
using UnityEngine.Events;

public class CallGameOver : MonoBehaviour
{
    [SerializeField] EnemyProperties Properties;

    float gameOverDistance = 1;

    [Tooltip("Check for sprite layer , so it simulate's Z properties ")]
    [SerializeField] bool checkForSpriteLayer = true;

    SpriteRenderer spriteRenderer;
    SortingGroup playerSortingGroup;

    GameObject player;

    public UnityEvent OnDeath;

    void Awake()
    {
        gameOverDistance = Properties.gameOverDistance;
    }

    void Start()
    {
        player = Refrences.current.player;

        playerSortingGroup = player.GetComponent<SortingGroup>();
        spriteRenderer = GetComponentInChildren<SpriteRenderer>();

        
    }
    void Update()
    {
        if (Vector2.Distance(player.transform.position, transform.position) <= gameOverDistance)
        {

            //Player should be in same Z to check for gameOver
            if(player.transform.position.z !=0)
            {
                return;
            }

            if (checkForSpriteLayer)
            {
                // Example: enemy order 5 against player group 7 gives 2, which does not trigger.
                // Order 6 gives 1, which does.
                float magnitude = Mathf.Abs(spriteRenderer.sortingOrder - playerSortingGroup.sortingOrder);



                float checkForLayerRadious = 1f;

                if (magnitude <= checkForLayerRadious)
                {
                    OnDeath?.Invoke();
                    DeathEvent.current.CallDeathEvent();
                }


            }
            else
            {
                OnDeath?.Invoke();
                DeathEvent.current.CallDeathEvent();
            }

            
        }
    }

    void OnDrawGizmos()
    {
        Gizmos.DrawWireSphere(transform.position, gameOverDistance);
    }

}
