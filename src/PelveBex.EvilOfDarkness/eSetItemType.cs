namespace PelveBex.EvilOfDarkness
{
	/// <summary>
	/// 세트 아이템 종류
	/// </summary>
	public enum eSetItemType
	{
		NONE = 0,
		SetA = 1,
		SetB = 2,
	}
}
