/// <summary>
/// What a Myket purchase buys (Purchase.BuyFromMyket).
/// </summary>
public enum ProductKind
{
    Gun,
    AllGuns
}
