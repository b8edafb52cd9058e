/// <summary>
/// GItem subtype passing id, price, purchase type and unlock level unchanged to its base.
/// </summary>
public class ItemKnife : GItem
{
    public ItemKnife(GItemId id, int price, GItemPurchaseType purchasedType, int unlockLevel) 
        : base(id, price, purchasedType, unlockLevel)
    {
    }
}
