/// <summary>
/// The reward a rewarded ad grants (AdManager.ShowAdd).
/// </summary>
public enum GiftType
{
    CoinBag,
    Revive
}
