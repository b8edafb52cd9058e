/*
 * An item of the game's catalogue: its id, its price, how it is bought and the level that unlocks
 * it. ItemKnife is one kind of item.
 */
public class GItem
{
	public GItemId mId;
	public int mPrice;
	public GItemPurchaseType mPurchasedType;
	public int mUnlockLevel;

	public GItem(GItemId id, int price, GItemPurchaseType purchasedType, int unlockLevel)
	{
		mId = id;
		mPrice = price;
		mPurchasedType = purchasedType;
		mUnlockLevel = unlockLevel;
	}
}
