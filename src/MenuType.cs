/// <summary>
/// Menus MenuManager finds among its MenuMembers.
/// </summary>
public enum MenuType
{
    UpgradeMenu,
    PauseMenu,
    GameOverMenu
}
