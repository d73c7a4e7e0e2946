/*
 * Tracks coins collected in the current run, shows the total in UIManager's coin counter text and
 * punches the coin icon with DOTween. A double-coin power-up doubles every AddCoin amount for 10
 * seconds and shows an indicator, and RemoveCoin refuses to go below zero.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class PlayerWallet : MonoBehaviour
{
    public int coinStorage;
    private Text cointText;
    public bool doubleCoin;
    [SerializeField]
    GameObject doubleCoinImage;

    private float doubleCoinDuration = 10;

    [Header("Coin Image animation")]
    [SerializeField] private RawImage coinImage;
    private float heavyAnimValue = 2f;
    private float lightAnimValue = .2f;
    bool hasAnim = false;
    private void Awake()
    {
        // Requires UIManager.current to be set before this Awake runs.
        cointText = UIManager.current.coinCounter.GetComponentInChildren<Text>();
        cointText.text = coinStorage.ToString();
        doubleCoinImage.SetActive(false);
    }

    /// <summary>
    /// If a punch left the icon off scale 1, this kills the icon's other tweens and scales it back
    /// to 1 so they do not compete.
    /// </summary>
    void OnAnimEnd()
    {
        if (coinImage.rectTransform.localScale == Vector3.one)
            return;

        coinImage.rectTransform.DOKill();
        coinImage.rectTransform.DOScale(Vector3.one, .5f);
    }
    public void AddCoin(int coinValue, bool heavyAnimation = false, bool doAnim = true)
    {

        if (doAnim)
        {
            if (heavyAnimation)
            {
                // SetUpdate(true) runs the tween on unscaled time, so it still plays while
                // Time.timeScale is 0.
                coinImage.rectTransform.DOPunchScale(new Vector3(heavyAnimValue, heavyAnimValue, heavyAnimValue), 1, 1, 1).
                SetUpdate(true).OnComplete(OnAnimEnd);
            }
            else
            {
                coinImage.rectTransform.DOPunchScale(new Vector3(lightAnimValue, lightAnimValue, lightAnimValue), .5f, 1, 1).
                SetUpdate(true).OnComplete(OnAnimEnd);
            }
        }

        if (doubleCoin == true)
        {
            // With doubleCoin on, a pickup worth 3 adds 6.
            coinStorage += coinValue * 2;
        }
        else
        {
            coinStorage += coinValue;

        }

        cointText.text = coinStorage.ToString();
    }

    public void RemoveCoin(int coinValue)
    {
        // Removing exactly the stored amount is allowed and leaves 0.
        if (coinStorage < coinValue)
        {
            Debug.LogWarning("Coin storage will be value , so subtraction canceld");
            return;
        }
        coinStorage -= coinValue;
        cointText.text = coinStorage.ToString();
    }

    public void DoubleCoin()
    {
        // A running routine is stopped first, so each pickup gets its full duration.
        StopCoroutine(nameof(DoubleCoinRoutine));
        StartCoroutine(nameof(DoubleCoinRoutine));
    }
    System.Collections.IEnumerator DoubleCoinRoutine()
    {
        doubleCoinImage.SetActive(true);
        doubleCoin = true;
        // WaitForSeconds uses scaled time, so the 10 seconds do not count down while
        // Time.timeScale is 0.
        yield return new WaitForSeconds(doubleCoinDuration);
        doubleCoinImage.SetActive(false);
        doubleCoin = false;
    }

}
