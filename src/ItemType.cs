/// <summary>
/// Items offered by the upgrade choice buttons (ButtomData, ItemsButtonData).
/// </summary>
public enum ItemType
{
    Mine,
    Bird,
    Molotov,
    HulaHoop,
    Spike,
    Ball,
    Drone,
    LightningMaker,
    FireTrail,
    Brucethrower,
    Devoted,
    EnergyShield,
    Magnet,
    ShootSpeed,
    ShootDamage,
    ReloadSpeed
}
