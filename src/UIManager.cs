/*
 * Singleton registry of HUD elements. Awake keeps the first instance, appends every UIMemeber
 * found under it to the serialized list and fills each named slot by UItype. The boss bar, loot
 * box image and baby report image start hidden. Other scripts reach elements through current and
 * show or hide them with ToggleUIMemberEnable.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UIManager : MonoBehaviour
{
    [SerializeField] List<UIMemeber> uiMembers;
    public UIMemeber upgradeBar;
    public UIMemeber timer;
    public UIMemeber distanceMeter;
    public UIMemeber coinCounter;
    public UIMemeber bossHealthBar;
    public UIMemeber lootBoxImage;
    public UIMemeber babyReportImage;
    public UIMemeber pauseButton;
    public UIMemeber jumpButton;

    public static UIManager current;
    void Awake()
    {

        if (current != null && current != this)
        {
            Destroy(gameObject);
            return;
        }
        current = this;

        // Only active children are found, plus this object. Entries already in the serialized list
        // come first, so they win in Find.
        uiMembers.AddRange(GetComponentsInChildren<UIMemeber>());

        // Find returns the first member of that type, or null if there is none.
        upgradeBar = uiMembers.Find(x => x.UItype == UIMemeberType.UpgradeBar);
        distanceMeter = uiMembers.Find(x => x.UItype == UIMemeberType.DistanceMeter);
        timer = uiMembers.Find(x => x.UItype == UIMemeberType.Timer);
        coinCounter = uiMembers.Find(x => x.UItype == UIMemeberType.CoinCounter);

        pauseButton = uiMembers.Find(x => x.UItype == UIMemeberType.PauseButton);
        jumpButton = uiMembers.Find(x => x.UItype == UIMemeberType.JumpButton);

        bossHealthBar = uiMembers.Find(x => x.UItype == UIMemeberType.BossHealthBar);
        // Hidden until BossDeath's Start shows it. That and the other hidden slots must exist, or
        // SetActive throws on null.
        bossHealthBar.gameObject.SetActive(false);

        lootBoxImage = uiMembers.Find(x => x.UItype == UIMemeberType.LootBoxImage);
        lootBoxImage.gameObject.SetActive(false);
        
        babyReportImage = uiMembers.Find(x => x.UItype == UIMemeberType.BabyReportImage);
        babyReportImage.gameObject.SetActive(false);
        
    }

    public void ToggleUIMemberEnable(UIMemeber desiredMember ,bool enable)
    {
        desiredMember.gameObject.SetActive(enable);
    }
}
