/*
 * Offers the player a paid checkpoint. GiveSuggest skips when the checkpoint was already used,
 * prices it from the spawner level, and shows the Suggest child for 4 seconds only if the wallet
 * can pay. PurchaseCheckPoint, called from the button, charges cost, saves the checkpoint, shows
 * the HUD icon and hides the offer. current is whichever instance ran Awake last.
 */
using UnityEngine;

public class CheckPointSuggest : MonoBehaviour
{
    float duration = 4f;
    public int cost = 100;
    GameObject suggest;

    public static CheckPointSuggest current;
    [SerializeField] GameObject checkPointIcon;

    void Awake()
    {
        current = this;

        // A child named "Suggest" is required, or the .gameObject access throws.
        suggest = transform.Find("Suggest").gameObject;

        suggest.SetActive(false);

        if (checkPointIcon == null)
        {
            Debug.LogError("Please Initialize CheckPoint icon gameObject from HUD stat layer");
            // The early return leaves only the icon step skipped. The suggestion is already
            // hidden.
            return;
        }
        checkPointIcon.SetActive(false);
    }

    public void GiveSuggest()
    {
        PlayerData playerData = FindObjectOfType<PlayerData>();
        if (playerData != null)
        {
            // Both flags must be true to skip. A saved but unused checkpoint is still offered.
            if (playerData.hasCheckPoint && playerData.checkPointUsed)
            {
                return;
            }
        }
        else
        {
            Debug.Log("Since there is no playerdata we cant check this game is recoverd from check point or not");
        }



        SetCostBasedOnLevel();
        // This compares against the freshly set price. For example, at level 3 the cost is 400, so
        // a wallet of 350 gets no offer.
        if(FindObjectOfType<PlayerWallet>().coinStorage < cost)
        {
            return;
        }

        suggest.SetActive(true);
        Invoke("DeactiveSuggest", duration);
    }

    void SetCostBasedOnLevel()
    {
        EnemySpawner enemySpawner = FindObjectOfType<EnemySpawner>();

        if(enemySpawner==null)
        {

            return;
        }

        // Levels 2 to 5 have fixed prices, and level 1 or anything above 5 falls to 1500. Without
        // a spawner, cost keeps its previous value, 100 at first.
        switch (enemySpawner.level)
        {
            case 2:
                cost = 200;
                break;
            case 3:
                cost = 400;
                break;
            case 4:
                cost = 650;
                break;
            case 5:
                cost = 1000;
                break;

            default:
                cost = 1500;
                break;
        }
    }

    void DeactiveSuggest()
    {
        suggest.SetActive(false);
    }

    public void PurchaseCheckPoint()
    {
        AudioManager.current.Play("Buy", this, true, false);
        PlayerData playerData = FindObjectOfType<PlayerData>();


        if (playerData != null)
        {
            if (FindObjectOfType<PlayerWallet>() == null)
            {
                Debug.Log("wallet not found to remove the coin");
            }
            else
            {
                // Charges whatever cost the last SetCostBasedOnLevel left. The price is not
                // recomputed here and the balance is not checked here.
                FindObjectOfType<PlayerWallet>().RemoveCoin(cost);
            }

            playerData.SaveCheckPoint();
            checkPointIcon.SetActive(true);
        }


        else
        {
            Debug.Log("No Player data to Save check point in");
        }


        suggest.SetActive(false);
    }
}
