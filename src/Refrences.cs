/*
 * Scene singleton giving other scripts the player object; any later instance destroys its own
 * GameObject in Awake.
 */
using UnityEngine;

public class Refrences : MonoBehaviour
{
    public static Refrences current;
    public GameObject player;


    private void Awake()
    {
        if (current != null && current != this)
        {
            Destroy(gameObject);
            return;
        }

        current = this;
    }
}
