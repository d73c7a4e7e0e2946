/*
 * Swaps the player for a separate death object. Awake detaches the object from the player, it is
 * hidden whenever the player is enabled, and it is moved to the player's position and shown when
 * the player is disabled. OnDeath starts this by deactivating the player.
 */
using UnityEngine;


public class PlayerDeath : MonoBehaviour
{
    [SerializeField] private GameObject playerDeath;
    private Animator animator;
    private int animHash = Animator.StringToHash("Death");

    private float animOffset = -0.7f;

    private void Awake()
    {
        if (!playerDeath)
        {
            Debug.Log("Drag and drop player death gameobject");
        }
        animator = GetComponent<Animator>();

        playerDeath.SetActive(false);

        // Detached so that deactivating the player does not also deactivate the death object.
        playerDeath.transform.SetParent(null);
    }

    private void OnEnable()
    {
        playerDeath.SetActive(false);
    }

    private void OnDisable()
    {
        if (playerDeath == null)
            return;

        // Subtracting the -0.7 offset places the death object 0.7 units to the right of the
        // player.
        playerDeath.transform.position = transform.position - new Vector3(animOffset, 0, 0);
        playerDeath.SetActive(true);
    }
    public void OnDeath()
    {
        gameObject.SetActive(false);
    }
}
