/// <summary>
/// An item that PlayerAttackItems levels up on each later choice.
/// </summary>
public interface IUpgradable
{
    void Upgrade();
}
