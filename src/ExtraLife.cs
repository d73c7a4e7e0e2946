/*
 * Offers a one-off extra life for 50 coins. The panel shows for 3 seconds only when the player has
 * strictly more than the price, and buying grants the life, deducts and saves the coins, then
 * hides the panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class ExtraLife : MonoBehaviour
{
    private float disableDelay = 3f;
    private int price = 50;


    private void Awake()
    {
        if (PlayerData.current == null)
        {
            Disable();
            return;
        }

        // The comparison is strict, so a player with exactly 50 coins gets no offer.
        if (PlayerData.current.coins > price)
        {
            transform.Find("Button").GetComponent<Button>().onClick.AddListener(AddExtraLife);
            Invoke(nameof(Disable), disableDelay);
        }
        else
        {
            Disable();
        }
    }

    private void AddExtraLife()
    {
        AudioManager.current.Play("Buy", this, true);
        DeathEvent.current.ExtraLifeAddOrRemove(true);
        PlayerData.current.RemoveCoinAndSave(price);
        Disable();
    }

    private void Disable()
    {
        gameObject.SetActive(false);
    }
}
