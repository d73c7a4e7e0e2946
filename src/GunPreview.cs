/*
 * Runs a gun shop screen that browses two gun lists, feriGuns and miniFeriGuns, with isFeri
 * choosing which list and which character preview is active. Navigation methods change gunIndex or
 * isFeri and then go through SetGun, which picks currentGun and lets SetData refresh the stat
 * bars, prices, buy button, tick and that character's gun and hand images. Purchases, equips and
 * unequips write to PlayerData.current and save it. The tick image's enabled flag also serves as
 * the shown gun's equipped state, which OnToggleButtonClicked reads.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class GunPreview : MonoBehaviour
{
    [Header("Preview")]
    [SerializeField]
    private Image previewImage;

    [Header("Stat Bars")]
    [SerializeField]
    private Image speed;

    [SerializeField]
    private Image damage;

    [SerializeField]
    private Image capacity;

    [SerializeField]
    private Image reloadSpeed;

    [Space]
    [Header("Price")]
    [SerializeField]
    private TMP_Text priceTextInCoin;

    [SerializeField]
    private TMP_Text priceTextInToman;

    [Header("Coin")]
    [SerializeField]
    private TMP_Text coinText;

    [Space]
    [Header("Buy Button")]
    [SerializeField]
    private Button buyButton;

    [SerializeField]
    private Image buyButtonImage;


    [Space]
    [Header("Toggle")]
    [SerializeField]
    private Toggle equipsToggle;


    [Space]
    [Header("Character")]
    [SerializeField]
    private Image feriGun;

    [SerializeField]
    private Image feriLeftHand;
    [SerializeField]
    private Sprite defualtFeriLeftHand;

    [SerializeField]
    private Image miniFeriGun;

    [SerializeField]
    private Image miniFeriLeftHand;
    [SerializeField]
    private Sprite defualtMiniFeriLeftHand;


    [Space]
    [Header("Data")]
    public List<GunData> feriGuns;
    public List<GunData> miniFeriGuns;


    [Space]
    [Header("Logic")]
    private GunData currentGun;
    /// <summary>
    /// Index into the list that isFeri selects; the switch methods reset it to 0 so it can't
    /// overrun a shorter list.
    /// </summary>
    private int gunIndex = 0;
    private bool hasBought = false;
    /// <summary>
    /// Set only when the shown gun is found among the bought IDs; otherwise it keeps its old value,
    /// which SetData then ignores.
    /// </summary>
    private bool isChoosed = false;
    private bool isFeri = true;
    private Vector3 initialFeriHandPos;
    private Vector3 initialMiniFeriHandPos;

    [SerializeField]
    private Image feriHeader;

    [SerializeField]
    private Image miniFeriHeader;


    [Header("TickImage")]
    [SerializeField]
    private Image tickImage;

    private BazarPurchase bazarPurchase;

    /// <summary>
    /// The treadmill sound plays while this screen is active, and OnDisable stops it; both skip
    /// when there is no AudioManager.
    /// </summary>
    private void OnEnable()
    {
        if (AudioManager.current != null)
        {
            AudioManager.current.Play("Treadmill");
        }
    }


    private void OnDisable()
    {
        if (AudioManager.current != null)
        {
            AudioManager.current.Stop("Treadmill");
        }
    }
    /// <summary>
    /// The mini character's gun and hand are set here from miniFeriGuns[0] because SetGun only
    /// redraws the active character, so both lists must be non-empty. The final SetGun call runs
    /// with isFeri true and index 0, so the screen opens on feriGuns[0].
    /// </summary>
    private void Awake()
    {

        miniFeriGun.sprite = miniFeriGuns[0].GunSprite;
        miniFeriGun.SetNativeSize();
        miniFeriGun.transform.localPosition = miniFeriGuns[0].rightHandPos;

        if (miniFeriGuns[0].leftHandShopSprite != null)
        {
            miniFeriLeftHand.sprite = miniFeriGuns[0].leftHandShopSprite;
        }
        else
        {
            miniFeriLeftHand.sprite = defualtMiniFeriLeftHand;
        }
        miniFeriLeftHand.transform.localPosition = miniFeriGuns[0].leftHandPos;
        miniFeriLeftHand.transform.eulerAngles = new Vector3(0, 0, miniFeriGuns[0].leftHandrotate);
        // Unlike in SetData, the scale is applied here even when it is zero.
        miniFeriLeftHand.transform.localScale = miniFeriGuns[0].leftHandScale;
        SelectFeriHeader();
        SetGun(gunIndex);
        UpdateCoinText();

    }

    private void UpdateCoinText()
    {
        coinText.text = PlayerData.current.coins.ToString();
    }


    /// <summary>
    /// Call this to change the shown gun.
    /// </summary>
    private void SetGun(int index)
    {
        // index must be valid for the selected list; the navigation methods keep it between 0 and
        // the last index.
        if (isFeri)
        {
            currentGun = feriGuns[index];
        }
        else
        {
            currentGun = miniFeriGuns[index];
        }

        SetData();
    }

    /// <summary>
    /// Sets the data that we want to show.
    /// </summary>
    private void SetData()
    {
        previewImage.sprite = currentGun.GunPreviewSprite;
        previewImage.SetNativeSize();
        // Stat bars show value divided by max: ShootInSecond 5 against 10 gives a half bar, and
        // Damage 40 against 100 gives 0.4.
        SetImageFillAmount(speed, currentGun.ShootInSecond, 10f);
        SetImageFillAmount(damage, currentGun.Damage, 100f);
        SetImageFillAmount(capacity, currentGun.Capacity, 100f);
        // Reload is reversed so shorter reloads fill more: ReloadDuration 1.5 gives (6 - 1.5) / 6
        // = 0.75.
        SetImageFillAmount(reloadSpeed, currentGun.ReloadDuration, 6f, true);
        priceTextInCoin.text = currentGun.priceInCoin.ToString();
        priceTextInToman.text = currentGun.priceInToman.ToString();

        // hasBought is recomputed from scratch by a linear scan of boughtGunsIds.
        hasBought = false;
        PlayerData data = PlayerData.current;
        for (int i = 0; i < data.boughtGunsIds.Count; i++)
        {
            if (data.boughtGunsIds[i] == currentGun.ID)
            {
                hasBought = true;
                // The gun counts as chosen if it is equipped on either character.
                isChoosed = (data.feriGun == currentGun || data.miniFeriGun == currentGun);
                break;
            }
        }

        // Owned guns hide the buy button and show the tick only when equipped; unowned guns never
        // show the tick.
        if (hasBought)
        {
            DisableBuyButton();
            if (isChoosed)
            {
                tickImage.enabled = true;
            }
            else
            {
                tickImage.enabled = false;
            }
        }
        else
        {
            EnableBuyButton();
            tickImage.enabled = false;
        }



        if (isFeri)
        {
            feriGun.transform.localPosition = currentGun.rightHandPos;
            feriGun.sprite = currentGun.GunSprite;
            feriGun.SetNativeSize();

            feriLeftHand.transform.localPosition = currentGun.leftHandPos;
            feriLeftHand.transform.eulerAngles = new Vector3(0, 0, currentGun.leftHandrotate);
            // A zero scale in the data means the hand keeps its current scale instead of shrinking
            // to nothing.
            if (currentGun.leftHandScale != Vector2.zero)
                feriLeftHand.transform.localScale = currentGun.leftHandScale;

            // Guns without their own shop hand sprite fall back to the character's default hand.
            if (currentGun.leftHandShopSprite == null)
            {
                feriLeftHand.sprite = defualtFeriLeftHand;
            }
            else
            {
                feriLeftHand.sprite = currentGun.leftHandShopSprite;
            }
        }
        else
        {

            miniFeriGun.transform.localPosition = currentGun.rightHandPos;
            miniFeriGun.sprite = currentGun.GunSprite;
            miniFeriGun.SetNativeSize();

            miniFeriLeftHand.transform.localPosition = currentGun.leftHandPos;
            miniFeriLeftHand.transform.eulerAngles = new Vector3(0, 0, currentGun.leftHandrotate);
            if (currentGun.leftHandScale != Vector2.zero)
                miniFeriLeftHand.transform.localScale = currentGun.leftHandScale;


            if (currentGun.leftHandShopSprite == null)
            {
                miniFeriLeftHand.sprite = defualtMiniFeriLeftHand;
            }
            else
            {
                miniFeriLeftHand.sprite = currentGun.leftHandShopSprite;
            }
        }
    }



    public void NextGun()
    {
        // No wrap-around: with 4 guns, index 3 stays 3 because 3 + 1 <= 3 is false.
        int numberOfGuns = isFeri ? feriGuns.Count : miniFeriGuns.Count;
        if (gunIndex + 1 <= numberOfGuns - 1)
        {
            gunIndex++;

            SetGun(gunIndex);
        }
    }

    public void PreviousGun()
    {
        // Stops at 0; this lower bound doesn't depend on which list is active.
        if (gunIndex - 1 >= 0)
        {
            gunIndex--;
            SetGun(gunIndex);
        }
    }

    /// <summary>
    /// With enough coins, the price is deducted and BuyConfiguration records the gun. Otherwise the
    /// gun's ID goes to BazarPurchase, which is found once and cached. Ownership is not recorded on
    /// the BazarPurchase path here, but the coin text is refreshed on both paths.
    /// </summary>
    public void Buy()
    {

        PlayerData data = PlayerData.current;

        if (data.coins >= currentGun.priceInCoin)
        {
            // in game payment
            data.RemoveCoinAndSave(currentGun.priceInCoin);

            BuyConfiguration();
        }

        else
        {
            Debug.Log("In game shop command called");
            if (!bazarPurchase)
            {
                bazarPurchase = FindObjectOfType<BazarPurchase>();
            }
            bazarPurchase.BuyFromBazar(currentGun.ID);

        }

        UpdateCoinText();

    }

    /// <summary>
    /// Appends the ID without a duplicate check, equips the gun on the active character, plays the
    /// buy sound and saves; it acts on whatever currentGun is at call time.
    /// </summary>
    public void BuyConfiguration()
    {
        PlayerData data = PlayerData.current;
        data.boughtGunsIds.Add(currentGun.ID);
        DisableBuyButton();
        hasBought = true;
        tickImage.enabled = true;

        // set the just bought gun to be an equiped one
        if (isFeri)
        {
            data.feriGun = currentGun;
        }
        else
        {
            data.miniFeriGun = currentGun;
        }
        AudioManager.current.Play("Buy");
        data.Save();
    }

    /// <summary>
    /// The tick's state decides the action: no tick equips the gun, and a tick unequips it.
    /// </summary>
    public void OnToggleButtonClicked()
    {
        if (!tickImage.enabled)
        {
            EquipCurrentGun();
        }

        else if (tickImage.enabled)
        {
            UnEquipCurrentGun();
        }
    }

    /// <summary>
    /// Writes the shown gun into the active character's slot, saves, and shows the tick.
    /// </summary>
    private void EquipCurrentGun()
    {
        PlayerData data = PlayerData.current;

        if (isFeri)
        {
            data.feriGun = currentGun;
        }
        else
        {
            data.miniFeriGun = currentGun;
        }
        data.Save();
        tickImage.enabled = true;

    }

    /// <summary>
    /// Unequipping resets the active character's slot to its list's first gun rather than leaving
    /// it empty.
    /// </summary>
    private void UnEquipCurrentGun()
    {
        Debug.Log("UnEquiped");
        PlayerData data = PlayerData.current;

        if (isFeri)
        {
            data.feriGun = feriGuns[0];
        }
        else
        {
            data.miniFeriGun = miniFeriGuns[0];
        }
        // Unequipping the first gun equips it again, so its tick stays on.
        tickImage.enabled = (data.feriGun == currentGun || data.miniFeriGun == currentGun);
        data.Save();
    }

    /// <summary>
    /// Sets Image's fill amount, Revers option implies on load duration bar and ...
    /// </summary>
    /// <param name="image">Image that we wnat to fill</param> 
    /// <param name="fillAmount">Current value</param>
    /// <param name="maxAmount">Max value</param>
    /// <param name="reversed">Revers option implies on load duration bar and ...</param>
    private void SetImageFillAmount(Image image, float fillAmount, float maxAmount, bool reversed = false)
    {
        if (!reversed)
            image.fillAmount = (fillAmount * 1f) / maxAmount;
        else
            image.fillAmount = (maxAmount - (fillAmount * 1f)) / maxAmount;
    }


    /// <summary>
    /// Unowned guns get the buy button shown at full opacity; DisableBuyButton hides it and sets
    /// its image to half alpha.
    /// </summary>
    private void EnableBuyButton()
    {
        buyButton.gameObject.SetActive(true);
        buyButtonImage.color = new Color(1f, 1f, 1f, 1f);
    }
    private void DisableBuyButton()
    {
        buyButton.gameObject.SetActive(false);
        buyButtonImage.color = new Color(1f, 1f, 1f, 0.5f);
    }

    /// <summary>
    /// gunIndex is reset to 0 because the two lists may differ in length.
    /// </summary>
    public void SwitchToFeri()
    {
        SelectFeriHeader();
        isFeri = true;
        gunIndex = 0;
        SetGun(gunIndex);
    }

    public void SwitchToMiniFeri()
    {
        SelectMiniFeriHeader();
        isFeri = false;
        gunIndex = 0;
        SetGun(gunIndex);
    }

    /// <summary>
    /// The active header is drawn white and the other is tinted mid gray.
    /// </summary>
    private void SelectMiniFeriHeader()
    {
        feriHeader.color = new Color(.5f, .5f, .5f, 1);
        miniFeriHeader.color = new Color(1, 1, 1, 1);
    }

    private void SelectFeriHeader()
    {
        miniFeriHeader.color = new Color(.5f, .5f, .5f, 1);
        feriHeader.color = new Color(1, 1, 1, 1);
    }

    /// <summary>
    /// Requests the AllGuns product from BazarPurchase, which is looked up once and cached as in
    /// Buy.
    /// </summary>
    public void BuyAllGuns()
    {
        if (bazarPurchase == null)
        {
            bazarPurchase = FindObjectOfType<BazarPurchase>();
        }
        bazarPurchase.BuyFromBazar("AllGuns");
    }

    /// <summary>
    /// Adds every gun ID from both lists that isn't already owned, so repeated calls add no
    /// duplicates. It then saves, sets the AllGuns PlayerPrefs flag to 1 and deactivates the object
    /// holding PreferenceCheckForEnableNess.
    /// </summary>
    public void AllGunsAreBought()
    {
        PlayerData data = PlayerData.current;
        foreach (var gun in feriGuns)
        {
            if (!data.boughtGunsIds.Contains(gun.ID))
            {
                data.boughtGunsIds.Add(gun.ID);
            }
        }

        foreach (var gun in miniFeriGuns)
        {
            if (!data.boughtGunsIds.Contains(gun.ID))
            {
                data.boughtGunsIds.Add(gun.ID);
            }
        }

        data.Save();

        PlayerPrefs.SetInt("AllGuns", 1);
        FindObjectOfType<PreferenceCheckForEnableNess>().gameObject.SetActive(false);

    }
}
