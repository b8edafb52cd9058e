/// <summary>
/// Enumerates weapon kinds; Nil comes first, so it is zero and the default value.
/// </summary>
public enum WeaponType {
	Nil,
	Deagle,
	M67,
	STW_25,
	M87T,
	MP5KA4,
	RPG,
	AWP,
	BallisticKnife
}
