/// <summary>
/// HUD elements UIManager finds among its UIMemebers.
/// </summary>
public enum UIMemeberType
{
    UpgradeBar,
    DistanceMeter,
    Timer,
    CoinCounter,
    PauseButton,
    JumpButton,
    BossHealthBar,
    LootBoxImage,
    BabyReportImage
}
