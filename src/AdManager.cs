/*
 * Singleton that connects the Adivery rewarded-ad SDK to in-game rewards. Awake configures the
 * SDK, preloads one rewarded placement and registers the listener callbacks. ShowAdd stores which
 * gift the player asked for and shows the ad. When the SDK reports the ad closed with a reward,
 * Rewarded calls GiveReward, which reads that stored gift type to either add coins or revive the
 * player. In the editor the ad is skipped and the reward is granted at once.
 */
using AdiveryUnity;
using UnityEngine;
using UnityEngine.UI;

public class AdManager : MonoBehaviour
{
    /*
        banner maybe used for testing shows low revenue
    */

    public static AdManager current;

    private string appID="YOUR_ADIVERY_APP_ID";
    private string adID = "YOUR_ADIVERY_PLACEMENT_ID";

    private AdiveryListener listener;

    [SerializeField]
    private GiftType currentGiftType;

    [SerializeField] private PlayerWallet wallet;

    [SerializeField] private GameOverMenusManager gameOverManager;

    void Awake()
    {
        // A second instance destroys itself, so only the first one holds the static reference and
        // receives SDK callbacks.
        if (current != null)
        {
            Destroy(gameObject);
            return;
        }

        current = this;

        // The object survives scene loads, which is why the wallet is looked up again in
        // OnLevelWasLoaded.
        DontDestroyOnLoad(this);

        Adivery.Configure(appID);
        // Preparing the ad here gives the SDK time to load it, since ShowAdd only shows it once
        // IsLoaded reports true.
        Adivery.PrepareRewardedAd(adID);
        
        listener = new AdiveryListener();
        listener.OnRewardedAdLoaded += OnAdLoaded;
        listener.OnRewardedAdClosed += Rewarded;
        listener.OnError += OnError;
        Adivery.AddListener(listener);

    }

    private void OnLevelWasLoaded(int level)
    {
        wallet = FindObjectOfType<PlayerWallet>();
    }
    
    public void OnError(object caller, AdiveryError error)
    {
        Debug.Log("Placment: " + error.PlacementId + "Reaseon : " + error.Reason);
    }
    
    #region Show Ads

    public void ShowAdd(GiftType giftType)
    {
        // The gift type is stored first because the reward callback arrives later and carries no
        // gift type of its own.
        currentGiftType = giftType;
        
        if (Application.isEditor)
        {
            GiveReward();
            return;
        }

        // If the ad is not loaded, nothing is shown and no reward is given; the call only logs a
        // warning.
        if (Adivery.IsLoaded(adID)) Adivery.Show(adID);
        else Debug.LogWarning("###########################################Ad isnt Loaded");

    }


    #endregion


    #region callbacks
    public void OnAdLoaded(object caller, string placementId)
    {
        Debug.LogWarning("~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~Rewarded ad Loaded~~~~~~~~~~~~~~~~~~~~~~~~~~~");
        //rewarded ad loaded event
    }

    public void Rewarded(object caller, AdiveryReward reward)
    {
        // Closing the ad without earning it grants nothing.
        if (reward.IsRewarded)
        {
            GiveReward();
        }
    }
    
    public void GiveReward()
    {
        switch (currentGiftType)
        {
            case GiftType.CoinBag:
                DoubleCoinRewardConfiguration();
                break;
            case GiftType.Revive:
                DeathEvent.current.Revive();
                break;
        }

        Debug.LogWarning(
            "~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~Reward is Givven reward type is :" +
            currentGiftType.ToString());
    }

    public void DoubleCoinRewardConfiguration()
    {
        if (wallet == null)
        {
            Debug.Log(
                "Wallet Components initialises OnScene Change , so you have to play the game from menu in order to debug About it.");
        }
        else
        {
            // Passes the wallet's own coinStorage back into AddCoin, so the amount added equals
            // what is already stored.
            wallet.AddCoin(wallet.coinStorage, true, true);
        }

        // Looked up on every reward rather than kept, because the game-over menu belongs to the
        // loaded scene while this object persists; the menu is updated even when the wallet is
        // null.
        gameOverManager = FindObjectOfType<GameOverMenusManager>();

        gameOverManager.SetCoinStatSepratly();

        gameOverManager.ChangeAdButtonState();
    }

    #endregion

}
