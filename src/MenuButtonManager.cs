/*
 * Turns a UI Button on the same GameObject into a menu command: each click is routed by buttonType
 * to the matching ButtonCommands singleton method.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
public class MenuButtonManager : MonoBehaviour
{
    
    Button button;

    /// <summary>
    /// IncreaseSpeed, IncreaseDamage and UpgradeButton have no case in OnButtonClick, so clicking
    /// those buttons does nothing.
    /// </summary>
    public enum MenuButtonType {
        IncreaseSpeed,
        IncreaseDamage,
        Resume,
        BackToMenu,
        Restart,
        WatchAddAndRevive,
        UpgradeButton,
        WatchAddAndDoubleIncome,
        
    }
    public MenuButtonType buttonType;
    private void Awake()
    {
        button= GetComponent<Button>();
        // Needs a Button component on this GameObject, otherwise AddListener throws.
        button.onClick.AddListener(OnButtonClick);
    }
    void OnButtonClick()
    {
        // ButtonCommands.current must already be set by the time a click arrives.
        switch(buttonType)
        {
            case MenuButtonType.Resume:
                ButtonCommands.current.Resume();
                break;
            case MenuButtonType.BackToMenu:
                ButtonCommands.current.BackToMainMenu();
                break;
            case MenuButtonType.Restart:
                ButtonCommands.current.Restart();
                break;
            case MenuButtonType.WatchAddAndRevive:
                ButtonCommands.current.WatchAddAndRevive() ;
                break;

            case MenuButtonType.WatchAddAndDoubleIncome:
                ButtonCommands.current.WatchAdDoubleCoin() ;
                break;
        }
    }
}
