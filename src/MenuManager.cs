/*
 * Singleton that gathers its MenuMember children and picks out the upgrade, pause and game-over
 * menus by type. It hides all of them at startup and shows the upgrade menu whenever
 * UpgradeEventSystem raises its upgrade-time event.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class MenuManager : MonoBehaviour
{
    public static MenuManager current;

    [SerializeField] List<MenuMember> memberList;

    MenuMember upgradeMenu;
    public MenuMember pauseMenu;
    public MenuMember gameOverMenu;
    
    private void Awake()
    {
        if (current!=null && current!=this)
        {
            // A duplicate destroys only this component, and the return skips all of the setup
            // below.
            Destroy(this);          
            return;
        }
        else
        {
            current=this;
        }
        // Found members are appended to the inspector list; each Find returns the first match, or
        // null when no member has that type.
        memberList.AddRange(GetComponentsInChildren<MenuMember>());

        upgradeMenu = memberList.Find(x => x.menuType == MenuType.UpgradeMenu);
        pauseMenu = memberList.Find(x => x.menuType == MenuType.PauseMenu);
        gameOverMenu = memberList.Find(x => x.menuType == MenuType.GameOverMenu);
        // Every gathered menu starts hidden, including any without one of the three types.
        memberList.ForEach(x => x.gameObject.SetActive(false));
    }
    void Start()
    {
        // Subscribes in Start, after every Awake has run, so that UpgradeEventSystem.current can
        // be read here.
        UpgradeEventSystem.current.OnUpgradeTime += ActiveUpgradeCanvas;
    }
    public void ActiveUpgradeCanvas()
    {
        upgradeMenu.gameObject.SetActive(true);
    }
    public void DeActiveUpgradeCanvas()
    {
        upgradeMenu.gameObject.SetActive(false);
    }
    public void ToggleMenuMemeberEnable(MenuMember desiredMember, bool isEnable)
    {
        desiredMember.gameObject.SetActive(isEnable);
    }

}
