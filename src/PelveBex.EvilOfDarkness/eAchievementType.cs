namespace PelveBex.EvilOfDarkness
{
	/// <summary>
	/// 업적 종류
	/// </summary>
	public enum eAchievementType
	{
		Normal = 1,
		Event = 2,
	}
}
