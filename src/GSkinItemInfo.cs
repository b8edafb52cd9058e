/*
 * One skin of the store: its name (Skin_1..Skin_20), the name shown, its price in coins, whether
 * it is unlocked, and the names of the head and body materials it dresses a player in.
 */
public class GSkinItemInfo
{
	public string mName;
	public string mNameDisplay;
	public int mPrice;
	public bool mIsEnabled;
	public string mHeadMaterialName;
	public string mBodyMaterialName;
}
