/// <summary>
/// Lists server region choices, with Default as zero and regions explicitly numbered one to four.
/// </summary>
public enum WWServerList {
	Default = 0,
	US = 1,
	EU = 2,
	ASIA = 3,
	JP = 4,
}
