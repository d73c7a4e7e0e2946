/*
 * Drives one upgrade-choice button. SetButtonData copies an item's type, sprite and info text onto
 * the button. SetItemLevel then works out the level that picking the item would give, and
 * SetItemStars shows the matching star sprite, moves it and toggles a level-6 fire object. On
 * click, OnChoose calls the PlayerAttackItems method for the stored type and then ends the upgrade
 * event. Awake must run before SetButtonData, because it caches the child components that the
 * later calls write to.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using RTLTMPro;
using TMPro;
public class ButtomData : MonoBehaviour
{
    Button button;

    [Header("Data")]
    Image image;
    /// <summary>
    /// Serialized so it can be set in the inspector, but SetButtonData overwrites it; both OnChoose
    /// and SetItemLevel switch on this value.
    /// </summary>
    [SerializeField] ItemType itemType;
    PlayerAttackItems playerAttackItems;
    /// <summary>
    /// The child Image that shows the stars, chosen in Awake as the last child Image that is not
    /// the button's own image.
    /// </summary>
    Image levelStarImage;
    [SerializeField] ItemsStars itemStarsImages;
    /// <summary>
    /// The level the item would reach if chosen: 1 when the player does not own it yet, otherwise
    /// its current level plus one; it stays 0 only if SetItemLevel has no case for the type.
    /// </summary>
    int itemLevel= 0;
    Text infoText;
    RTLTextMeshPro textinfo;

    /// <summary>
    /// The GameObject of the first child Animator; SetItemStars shows it only when itemLevel is 6.
    /// </summary>
    GameObject levl6Fire;
    /// <summary>
    /// Must be assigned in the inspector, because SetItemStars moves this transform on every call.
    /// </summary>
    [SerializeField] RectTransform levelStarRectTransform; 
 
    
    void Awake()
    {
        // A missing reference is only logged here, and Awake carries on with the rest of its
        // setup.
        if (levelStarRectTransform==null)
        {
            Debug.LogError("Please Drag And Drop Level star Image");
        }
        // GetComponentInChildren also searches this GameObject itself, so the first match in
        // hierarchy order is taken.
        textinfo = GetComponentInChildren<RTLTextMeshPro>();
        infoText = GetComponentInChildren<Text>();
        image = GetComponent<Image>();
        button = GetComponent<Button>();
        button.onClick.AddListener(OnChoose);
        // GetComponentsInChildren includes this object's own Image, which the loop skips; if
        // several other Images exist, the last one found wins.
        List<Image> images = new List<Image>();
        images.AddRange(GetComponentsInChildren<Image>());
        foreach (Image img in images)
        {
            if (img!=this.image)
            {
                levelStarImage = img;
            }
        }
        // Throws a NullReferenceException if no Animator exists on this button or its children.
        levl6Fire = GetComponentInChildren<Animator>().gameObject;
        // The scene is searched once here, and the reference is reused by both OnChoose and
        // SetItemLevel.
        playerAttackItems = FindObjectOfType<PlayerAttackItems>();
    }
    public void SetButtonData(ItemsButtonData buttonData)
    {
        // With null data the button keeps its previous type, sprite, text and stars.
        if (buttonData==null)
        {
            Debug.Log("No givven Data found, data didnt set");
            return;
        }
        itemType = buttonData.ItemType;
        image.sprite = buttonData.Image;
        // SetNativeSize resizes the rect to the sprite's pixel size, so item sprites of different
        // sizes are not stretched to one shape.
        image.SetNativeSize();


        textinfo.text = buttonData.info;

        
        // The order matters: SetItemStars reads the itemLevel that SetItemLevel has just written.
        SetItemLevel();
        SetItemStars();






    }
    void OnChoose()
    {

        // Each listed item type maps to one PlayerAttackItems method; a type with no case calls
        // nothing but still ends the event below.
        switch (itemType)
        {
            case ItemType.Mine:
                playerAttackItems.Mine();
                break;

            case ItemType.Bird:
                playerAttackItems.Bird();
                break;

            case ItemType.Molotov:
                playerAttackItems.Molotov();
                break;

            case ItemType.HulaHoop:
                playerAttackItems.Hoop();
                break;

            case ItemType.Spike:
                playerAttackItems.Spike();
                break;
            case ItemType.Ball:
                playerAttackItems.Ball();
                break;
            case ItemType.Drone:
                playerAttackItems.Drone();
                break;
            case ItemType.LightningMaker:
                playerAttackItems.LightningMaker();
                break;
            case ItemType.FireTrail:
                playerAttackItems.FireTrail();
                break;
            case ItemType.Brucethrower:
                playerAttackItems.BruceThrower();
                break;
            case ItemType.Devoted:
                playerAttackItems.DevotedDropper();
                break;
            case ItemType.EnergyShield:
                playerAttackItems.EnergyShieldMaker();
                break;
            case ItemType.Magnet:
                playerAttackItems.MagnetFunction();
                break;
            case ItemType.ShootSpeed:
                playerAttackItems.ShootSpeed();
                break;
            case ItemType.ShootDamage:
                playerAttackItems.ShootDamage();
                break;
            case ItemType.ReloadSpeed:
                playerAttackItems.ReloadSpeed();
                break;


        }
        // Runs after every click, whichever branch of the switch was taken.
        UpgradeEventSystem.current.OnEventOver();
    }
    void SetItemLevel()
    {
        // Reset first so that a type with no case leaves 0, which SetItemStars then logs.
        itemLevel = 0;
        switch (itemType)
        {
            case ItemType.Mine:
                // Weapon items are looked up as scene objects. If none exists the player lacks the
                // item, so choosing it gives level 1; a MineDropper at level 2 gives itemLevel 3.
                MineDropper mn = FindObjectOfType<MineDropper>();
                if (mn)
                {
                    itemLevel = mn.level + 1;
                }
                else
                {
                    itemLevel = 1;
                }
                break;

            case ItemType.Bird:
                Bird bd= FindObjectOfType<Bird>();
                if (bd)
                {
                    itemLevel = bd.level + 1;
                }
                else
                {
                    itemLevel = 1;
                }
                break;
            case ItemType.Molotov:
                MolotovDopper md= FindObjectOfType<MolotovDopper>();
                if (md)
                {
                    itemLevel = md.level + 1;
                }
                else
                {
                    itemLevel = 1;
                }
                break;
            case ItemType.HulaHoop:
                HulaHoop hh= FindObjectOfType<HulaHoop>();
                if (hh)
                {
                    itemLevel = hh.level + 1;
                }
                else
                {
                    itemLevel = 1;
                }
                break;
            case ItemType.Spike:
                SpikerThrower sp= FindObjectOfType<SpikerThrower>();
                if (sp)
                {
                    itemLevel = sp.level + 1;
                }
                else
                {
                    itemLevel = 1;
                }
                break;
            case ItemType.Ball:
                BallShooter bs= FindObjectOfType<BallShooter>();
                if (bs)
                {
                    itemLevel = bs.level + 1;
                }
                else
                {
                    itemLevel = 1;
                }
                break;
            case ItemType.Drone:
                Drone dr= FindObjectOfType<Drone>();
                if (dr)
                {
                    itemLevel = dr.level + 1;
                }
                else
                {
                    itemLevel = 1;
                }
                break;
            case ItemType.LightningMaker:
                LightningMaker lm= FindObjectOfType<LightningMaker>();
                if (lm)
                {
                    itemLevel = lm.level + 1;
                }
                else
                {
                    itemLevel = 1;
                }
                break;
            case ItemType.FireTrail:
                FireTrail ft= FindObjectOfType<FireTrail>();
                if (ft)
                {
                    itemLevel = ft.level + 1;
                }
                else
                {
                    itemLevel = 1;
                }
                break;
            case ItemType.Brucethrower:
                BruceThrower bt= FindObjectOfType<BruceThrower>();
                if (bt)
                {
                    itemLevel = bt.level + 1;
                }
                else
                {
                    itemLevel = 1;
                }
                break;
            case ItemType.Devoted:
                DevotedDropper dd= FindObjectOfType<DevotedDropper>();
                if (dd)
                {
                    itemLevel = dd.level + 1;
                }
                else
                {
                    itemLevel = 1;
                }
                break;
            case ItemType.EnergyShield:
                EnergyShield es= FindObjectOfType<EnergyShield>();
                if (es)
                {
                    itemLevel = es.level + 1;
                }
                else
                {
                    itemLevel = 1;
                }
                break;
            case ItemType.Magnet:
                Magnet mg= FindObjectOfType<Magnet>();
                if (mg)
                {
                    itemLevel = mg.level+1;
                }
                else
                {
                    itemLevel = 1;
                }
                break;
            case ItemType.ShootSpeed:
                // Gun upgrades are counters on PlayerAttackItems rather than scene objects; for
                // example, gunSpeedLevel 0 gives itemLevel 1.
                itemLevel=playerAttackItems.gunSpeedLevel+1;
                break;
            case ItemType.ShootDamage:
                itemLevel = playerAttackItems.gunDamageLevel + 1;
                break;
            case ItemType.ReloadSpeed:
                itemLevel = playerAttackItems.gunReloadSpeedLevel + 1;
                break;


        }
        
    }
    void SetItemStars()
    {
        // Levels outside 1–6 assign no sprite, so the previous star sprite stays on the image.
        switch (itemLevel)
        {
            case 0:
                Debug.Log("Item level is 0 . check that--> this function should be called after SetItemLevels function");
                break;
            case 1:
                levelStarImage.sprite = itemStarsImages.level1;
                break;
            case 2:
                levelStarImage.sprite = itemStarsImages.level2;
                break;
            case 3:
                levelStarImage.sprite = itemStarsImages.level3;
                break;
            case 4:
                levelStarImage.sprite = itemStarsImages.level4;
                break;
            case 5:
                levelStarImage.sprite = itemStarsImages.level5;
                break;
            case 6:
                levelStarImage.sprite = itemStarsImages.level6;
                break;
        }

        // The fire object is switched off for every level other than 6, so a reused button does
        // not keep it lit.
        if (itemLevel==6)
        {
            levl6Fire.SetActive(true);
        }
        else
        {
            levl6Fire.SetActive(false);
        }
        // Only the level-4 star is placed at y 12; every other level uses y 75.
        if (itemLevel==4)
        {
            levelStarRectTransform.anchoredPosition=new Vector2(0,12);
        }
        else
        {
            levelStarRectTransform.anchoredPosition = new Vector2(0, 75);
        }
        // Resizes the image after the sprite swap so the new star sprite keeps its own pixel size.
        levelStarImage.SetNativeSize();

      
    }
}
