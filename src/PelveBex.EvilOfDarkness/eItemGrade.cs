namespace PelveBex.EvilOfDarkness
{
	/// <summary>
	/// 아이템 등급
	/// </summary>
	public enum eItemGrade
	{
		None = 0,
		NONE = None,

		Normal = 1,
		Rare = 2,
		Epic = 3,
		Legend = 4,
	}
}
