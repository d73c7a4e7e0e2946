/*
 * Runs the end-of-run screens and the counting animation for their stats. The first enable shows
 * the revive panel, and every later enable shows the game over panel. SetStatsRoutine counts
 * distance, coins and kills up one after another. For each stat it calls StartValueLerp and waits
 * while Update advances the shared lerp fields, then it restores the buttons. Counting uses
 * unscaled time, so it keeps running when Time.timeScale is zero.
 */
using System.Collections;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
public class GameOverMenusManager : MonoBehaviour
{
    [SerializeField] private GameObject revive, gameOver;
    /// <summary>
    /// Set on the first enable, so this component offers a revive only once.
    /// </summary>
    private bool revivedOnce;

    #region Menus Stats
    [SerializeField] private TMP_Text distanceText, coinText, killCountText;
    [SerializeField] private TimerAndDistance timeAndDistance;
    [SerializeField] private PlayerWallet wallet;
    [SerializeField] private KillCounter killCounter;

    [Header("Value Lerp")]
    [SerializeField] private bool lerpDone = true;
    WaitForSecondsRealtime statTypeSpeed = new WaitForSecondsRealtime(10);
    private float duration = 0.75f;
    #endregion

    [Header("Ad Button")]
    [SerializeField] private Image watchAddDoubleCoinSprite;
    [SerializeField] private Button watchAddDoubleCoinButton;
    private float coinValueBeforeAd;

    private float endValue;
    private float startValue;
    private float lerpingValue;
    private float lerpedTime;

    [Header("Menu Buttons")]
    private GameObject Restart;
    private GameObject backToHome;
    private GameObject Ad;

    private void Awake()
    {
        // The buttons are looked up by name under the child GameOver. Renaming any of these
        // children makes the lookup fail.
        Restart = transform.Find("GameOver").Find("Restart").gameObject;
        backToHome = transform.Find("GameOver").Find("Menu").gameObject;
        Ad = transform.Find("GameOver").Find("Ad").gameObject;
    }
    private void OnEnable()
    {
        gameOver.SetActive(false);

        if (!revivedOnce)
        {
            revive.SetActive(true);
            revivedOnce = true;
        }
        else
        {
            gameOver.SetActive(true);
            revive.SetActive(false);
        }
    }
    private void Update()
    {
        // Stays idle until StartValueLerp clears the flag.
        if (lerpDone) return;
        
        // Example: an endValue of 123.7 counts up to 123 over 0.75 seconds, and the next frame
        // marks the lerp done. An endValue of 0 finishes on the first frame.
        if(lerpingValue < (int)endValue)
        {
            lerpedTime += Time.unscaledDeltaTime;
            // Truncating to int shows whole numbers; the lerp clamps at endValue, whose whole part
            // makes the loop end.
            lerpingValue = (int)Mathf.Lerp(startValue, endValue, lerpedTime / duration);
        }
        else { lerpDone = true; }
    }
    private void StartValueLerp(float startValue, float endValue)
    {
        lerpedTime = 0;
        lerpingValue = 0;
        this.startValue = startValue;
        this.endValue = endValue;
        lerpDone = false;

        // No counting sound plays for a stat that ends at zero, such as zero kills.
        if(endValue > 0) AudioManager.current.Play("Count", this, true);
    }
    public void SetStats()
    {
        StartCoroutine(nameof(SetStatsRoutine));
    }
    IEnumerator SetStatsRoutine()
    {
        // The buttons stay hidden for the whole count, which takes about 0.75 seconds per nonzero
        // stat.
        ToggleButtons(false);

        StartValueLerp(0, timeAndDistance.elapsedDistance);
        // Coroutines resume after Update, so the text still gets the final value on the frame it
        // is reached, before the next Update sets lerpDone.
        while (!lerpDone)
        {
            distanceText.text = lerpingValue.ToString();
            yield return null;
        }

        StartValueLerp(0, wallet.coinStorage);
        while (!lerpDone)
        {
            coinText.text = lerpingValue.ToString();
            yield return null;
        }

        StartValueLerp(0, killCounter.totalKillCount);
        while (!lerpDone)
        {
            killCountText.text = lerpingValue.ToString();
            yield return null;
        }

        ToggleButtons(true);
    }
    public void SetCoinStatSepratly()
    {
        StartCoroutine(nameof(SetCoinStatRoutine));
    }
    IEnumerator SetCoinStatRoutine()
    {
        // This routine shares the lerp fields with SetStatsRoutine, so start it only after that
        // count has finished.
        StartValueLerp(0, wallet.coinStorage);
        while (!lerpDone)
        {
            coinText.text = lerpingValue.ToString();
            yield return null;
        }
    }
    public void ChangeAdButtonState()
    {   
        watchAddDoubleCoinSprite.color = new Color(0.5f, 0.5f, 0.5f);
        // Disabling the Button component stops clicks while the greyed image stays visible.
        watchAddDoubleCoinButton.enabled = false;
    }
    void ToggleButtons(bool enable)
    {
        Ad.SetActive(enable);
        Restart.SetActive(enable);
        backToHome.SetActive(enable);
    }
}
