using DG.Tweening;
using System.Collections;
using UnityEngine;

public class Coin : MonoBehaviour
{
    [Header("Coin Properties")]
    public int coinValue = 1;
    public float radius = 1f;
    private float baseRadius;
    /// <summary>
    /// Absorb tween and deactivation both take 0.2 seconds, so the coin vanishes as it arrives.
    /// </summary>
    private float coinAbsorbDuration = 0.2f, disableDelay = 0.2f;
    #region Components
    [Header("Components")]
    private Transform playerTransfrom;
    private StaticObjectMovmentAndDisable staticObjectMovmentAndDisable;
    private PlayerWallet playerWallet;
    private AutoScaler autoScaler;
    #endregion
    #region Variables
    [Header("Variables")]
    public bool playerReached ;
    private bool coinAdded;
    private float playerDistance;
    #endregion
    private Tweener tweener;
    #region Unity Callbacks
    private void Awake()
    {
        staticObjectMovmentAndDisable = GetComponent<StaticObjectMovmentAndDisable>();
        playerWallet = FindObjectOfType<PlayerWallet>();
        autoScaler = GetComponent<AutoScaler>();
        baseRadius = radius;
    }
    private void Start()
    {
        playerTransfrom = Refrences.current.player.transform;
    }
    private void OnEnable()
    {
        // Runs on every enable, so a pooled coin starts again from its own pickup radius and the
        // magnet widens it once.
        radius = baseRadius;
        MagnetItem();
        StartCoroutine("Animation");
        ToggleStaticObjectScript(true);
    }
    void OnDisable()
    {
        playerReached = false;
        coinAdded = false;
        // Clears pickup flags and kills tweens so a pooled coin can be collected again when
        // re-enabled.
        transform.DOKill(false);
    }
    IEnumerator Animation()
    {
        // Waits one frame before reading position; the tween starts from the current y and bounces
        // down 0.5 units over 1 second.
        yield return null;//for some reason,if i do't wait one frame , the value of ".position.y" inside the function parameter becomes zero
        float travelDistance = 0.5f;
        transform.DOLocalMoveY(transform.position.y - travelDistance, 1).SetEase(Ease.OutBounce).From(transform.position.y);
    }
    private void MagnetItem()
    {
        Magnet magnet = FindObjectOfType<Magnet>();
        if (magnet)
        {
            // The radius is passed by reference so the magnet can widen this coin's pickup range
            // in place.
            magnet.IncreaseCoinRange(ref radius);
        }
    }
    private void Update()
    {
        playerDistance = Vector2.Distance(playerTransfrom.position, transform.position);

        LerpToPlayerOnReach();
    }
    private void LerpToPlayerOnReach()
    {
        // With no player transform the coin counts as reached and is collected at once.
        if(playerTransfrom == null)
            playerReached = true;

        if (playerDistance <= radius && !playerReached)
        {
            playerReached = true;
        }
        // coinAdded makes the wallet credit happen once per activation, even though playerReached
        // stays true for the following frames.
        if (playerReached && !coinAdded)
        {
            ToggleStaticObjectScript(false);//If the object reached the player , do not allow it to run through static objects.And if another coin reaches player,it would'n clamp her coin.
            tweener = transform.DOLocalMove(playerTransfrom.position, coinAbsorbDuration);
            playerWallet.AddCoin(coinValue , false , true);
            Invoke("DisableGameObject", disableDelay);
            coinAdded = true;
            AudioManager.current.Play("Coin" , this);
        }
    }
    private void ToggleStaticObjectScript(bool enable)
    {
        staticObjectMovmentAndDisable.enabled = enable;
    }
    private void DisableGameObject()
    {
        this.gameObject.SetActive(false);
    }
    #endregion
    void OnDrawGizmos()
    {
        Gizmos.DrawWireSphere(transform.position, radius);
    }
}
