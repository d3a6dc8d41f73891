namespace PelveBex.EvilOfDarkness
{
	/// <summary>
	/// 길드전 보상 종류
	/// </summary>
	public enum eGuildRewardType
	{
		championship = 1,
		contribute = 2,
	}
}
