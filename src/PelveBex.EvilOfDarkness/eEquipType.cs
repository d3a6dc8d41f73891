namespace PelveBex.EvilOfDarkness
{
	/// <summary>
	/// 장비 종류
	/// </summary>
	public enum eEquipType
	{
		None = 0,
		NONE = None,

		Weapon = 1,
		Armor = 2,
		Accessory = 3,
	}
}
