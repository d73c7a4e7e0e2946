/*
 * Refreshes the game-over stats through GameOverMenusManager whenever this object is enabled.
 */
using UnityEngine;

public class OnEnableCallSetStats : MonoBehaviour
{
    private void OnEnable()
    {
        FindObjectOfType<GameOverMenusManager>().SetStats();
    }
}
