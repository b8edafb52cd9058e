/*
 * An item's id: its three tags, from GItemIdTag_1 (the kind) down to the item itself
 * (for example Weapon, Rifle, AK47).
 */
public class GItemId
{
	public int mTag1;
	public int mTag2;
	public int mTag3;

	public GItemId(int tag1, int tag2, int tag3)
	{
		mTag1 = tag1;
		mTag2 = tag2;
		mTag3 = tag3;
	}
}
