/*
 * What a store entry shows of an item: the name, the price, whether it can be upgraded, and the
 * sprite names of its logo, level, power, clip and fire-rate bars. Set on the entry's object.
 */
[System.Serializable]
public class GItemInfo
{
	public string mNameDisplay;
	public int mPrice;
	public bool mCanUpgrade;
	public string mLogoSpriteName;
	public string mWeaponLevelSpriteName;
	public string mPowerSpriteName;
	public string mClipSpriteName;
	public string mFireRateSpriteName;
}
