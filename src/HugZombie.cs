/*
 * Gives the player a random power-up when it comes within 0.8 units of this zombie. EventStart
 * pauses time through TimeScaler, shows the loot-box image with the chosen item's texture for 2.5
 * real seconds, then restores time, hides the box, applies the item, plays the death animation and
 * deactivates the zombie a second later. itemIndex is written by ChoseRandomItem and read by
 * CallItemFunction, so the item shown is the item applied.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class HugZombie : MonoBehaviour
{
    private Transform playerTransform ;

    float minimumDistance = .8f;
    float eventDuration = 2.5f;
    float destroyDelay = 1f;
    bool hasReached;

    #region Animation
    [Header("Animation")]
    Animator animator;
    int deathAnimHash = Animator.StringToHash("Death") , 
        idleAnimHash = Animator.StringToHash("Idle");
    #endregion

    #region Item Related Componenets
    [Header("Item Related Componenets")]
    [SerializeField] private GameObject bomb;//item
    PlayerWallet playerWallet;
    int itemIndex;
    int itemCount = 6;
    #endregion

    #region UI
    [Header("UI")]
    RawImage itemImage;
    [SerializeField] Texture bombImage , magnetImage , doubleCoinImage ,doubleKillImage , enemySlowDownImage , coinRain;
    #endregion

    private void OnEnable()
    {
        hasReached = false;
    }
    private void Start()
    {
        playerWallet = FindObjectOfType<PlayerWallet>();
        animator = GetComponentInChildren<Animator>();
        playerTransform = Refrences.current.player.transform;
    }
    private void Update()
    {
        if (Vector2.Distance(playerTransform.position, transform.position) <= minimumDistance && !hasReached)
        {
            // Set before the coroutine starts so later frames in range do not start it again;
            // OnEnable clears it for pooled reuse.
            hasReached = true;
            StartCoroutine("EventStart");
        }
    }

    IEnumerator EventStart()
    {
        TimeScaler.current.PauseTime(this);
        UIManager.current.lootBoxImage.gameObject.SetActive(true);
        itemImage = UIManager.current.lootBoxImage.gameObject.GetComponentInChildren<RawImage>();
        ChoseRandomItem();
        // Real-time waits keep the event on schedule whatever TimeScaler has done to the time
        // scale.
        yield return new WaitForSecondsRealtime(eventDuration);
        TimeScaler.current.ResetTime(this);
        UIManager.current.lootBoxImage.gameObject.SetActive(false);
        CallItemFunction();
        animator.Play(deathAnimHash);
        yield return new WaitForSecondsRealtime(destroyDelay);
        this.gameObject.SetActive(false);
    }

    private void SetItemImage(Texture textureImage)
    {
        itemImage.texture = textureImage;
        itemImage.SetNativeSize();
    }

    private void ChoseRandomItem()
    {
        // The integer Range excludes 6, so indexes 0 to 5 each come up equally often and match the
        // six cases.
        itemIndex =Random.Range(0,itemCount);
         
        switch (itemIndex)
        {
            case 0:
                SetItemImage(bombImage);
                break;
            case 1:
                SetItemImage(magnetImage);
                break;
            case 2:
                SetItemImage(doubleCoinImage);
                break;
            case 3:
                SetItemImage(doubleKillImage);
                break;
            case 4:
                SetItemImage(enemySlowDownImage);
                break;
            case 5:
                SetItemImage(coinRain);
                break;
            default:
                break;
        }
    }
    private void CallItemFunction()
    {
        switch (itemIndex)
        {
            case 0:
                // Each bomb pickup creates a new instance from the prefab.
                Instantiate(bomb); 
                AudioManager.current.Play("Bomb", this , false);
                break;
            case 1:
                Magnet();
                break;
            case 2:
                doubleCoin();
                break;
            case 3:
                doubleKill();
                break;
            case 4:
                SlowEnemiesDown();
                break;
            case 5:
                FindObjectOfType<EnvironmentSpawner>().RainCoin();
                break;
        }
    }
    void Magnet()
    {
        // Marks every active Coin as reached, so on its next Update each coin flies to the player
        // and adds its value to the wallet.
        List<Coin> coins = new List<Coin>();

        coins.AddRange(FindObjectsOfType<Coin>());

        foreach (Coin coin in coins)
        {
            coin.playerReached = true;
        }
    }

    void doubleCoin()
    {
        playerWallet.DoubleCoin();        
    }
    void doubleKill()
    {
        KillCounter.current.DoubleKillCount();
    }
    void SlowEnemiesDown()
    {
        UniversalSpeed.current.SlowEnemiesDown();
    }
}
