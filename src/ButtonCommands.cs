/*
 * Scene-wide singleton holding the actions behind the pause-menu and game-over buttons. It resumes
 * or pauses by toggling menus, HUD elements and the time scale. It restarts or leaves for the main
 * menu after saving the coins gathered in the run, and it starts rewarded ads.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class ButtonCommands : MonoBehaviour
{
    public static ButtonCommands current;
    private PlayerWallet playerWallet= null;
    private int mainMenuSceneIndex = 1;
    void Awake()
    {
        // A duplicate destroys only this component, not its GameObject, and it skips caching the
        // wallet.
        if (current != null && current != this)
        {
            Destroy(this);
        }
        else
        {
            current = this;
            playerWallet = FindObjectOfType<PlayerWallet>();
        }
    }
    /// <summary>
    /// Truncates coinStorage to an int before adding it; if PlayerData.current is null, the coins
    /// are not stored.
    /// </summary>
    void AddGatherdCoinsToPlayerCurrency()
    {
        if (PlayerData.current != null)
        {
            PlayerData.current.AddCoinAndSave((int)playerWallet.coinStorage);
        }
        else
        {
            Debug.LogWarning("PlayerData GameObject havent found ! So coin haven't stored.");
        }
    }
    public void BackToMainMenu()
    {
        // Time is reset and coins are saved before the scene load starts.
        TimeScaler.current.ResetTime(this);
        AddGatherdCoinsToPlayerCurrency();
        SceneManager.LoadScene(mainMenuSceneIndex);
    }
    public void Resume()
    {
        MenuManager.current.ToggleMenuMemeberEnable(MenuManager.current.pauseMenu, false);
        UIManager.current.ToggleUIMemberEnable(UIManager.current.upgradeBar, true);
        UIManager.current.ToggleUIMemberEnable(UIManager.current.jumpButton,true);
        UIManager.current.ToggleUIMemberEnable(UIManager.current.pauseButton, true);
        TimeScaler.current.ResetTime(this);
    }
    public void Restart()
    {
        TimeScaler.current.ResetTime(this);
        AddGatherdCoinsToPlayerCurrency();
        // Reloads the active scene by name, so the level starts over after the run's coins have
        // been stored.
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }
    public void WatchAddAndRevive()
    {
        print("Watch an add Revive");
        FindObjectOfType<AdManager>().ShowAdd(GiftType.Revive);
    }
    public void WatchAdDoubleCoin()
    {
        print("double coin");
        AdManager AdManager= FindObjectOfType<AdManager>();
        // Inside the editor the double-coin reward is applied directly, without showing an ad.
        if (Application.isEditor)
        {
            AdManager.DoubleCoinRewardConfiguration();
            return;
        }
        AdManager.ShowAdd(GiftType.CoinBag); 
    }
    /// <summary>
    /// Mirrors Resume: it shows the pause menu, hides the same three HUD elements and then pauses
    /// time.
    /// </summary>
    public void PauseButton()
    {
        MenuManager.current.ToggleMenuMemeberEnable(MenuManager.current.pauseMenu, true);
        UIManager.current.ToggleUIMemberEnable(UIManager.current.upgradeBar, false);
        UIManager.current.ToggleUIMemberEnable(UIManager.current.jumpButton, false);
        UIManager.current.ToggleUIMemberEnable(UIManager.current.pauseButton, false);
        TimeScaler.current.PauseTime(this);
    }
    public void JumpButton() { }

}
