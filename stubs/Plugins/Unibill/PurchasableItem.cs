// Stand-in for the Unibill billing plug-in: one item of the store's inventory.
public class PurchasableItem
{
	public string Id, name, description, localizedPriceString;
	public PurchasableItem(string id, string name, string description, string price)
	{
		Id = id; this.name = name; this.description = description; localizedPriceString = price;
	}
}
