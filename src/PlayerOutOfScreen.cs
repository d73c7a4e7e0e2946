/*
 * Ends the game when the player drifts too far left of the boundary. When the player's x falls
 * more than 0.5 below Boundary.negativeXValue, Move and Jump are disabled and CallGameOver runs
 * after 0.5 seconds.
 */
using UnityEngine;

public class PlayerOutOfScreen : MonoBehaviour
{
    private float loseXValue = -0.5f;
    private float gameOverDelay = 0.5f;

    private Boundary boundry;
    private Move move;
    private Jump jump;

    private void Awake()
    {
        boundry = FindObjectOfType<Boundary>();
        move = GetComponent<Move>();
        jump = GetComponent<Jump>();
    }
    private void Update()
    {
        print(boundry.negativeXValue);
        // With negativeXValue at -8, the condition holds once x is below -8.5.
        if (transform.position.x - boundry.negativeXValue < loseXValue)
        {
            move.enabled = false;
            jump.enabled = false;

            Invoke("CallGameOver", gameOverDelay);
        }
    }

    private void CallGameOver()
    {
        // Drops the CallGameOver calls that later frames queued while the condition held.
        CancelInvoke();
        DeathEvent.current.CallDeathEvent();
    }
}
