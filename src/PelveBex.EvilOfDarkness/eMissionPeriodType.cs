namespace PelveBex.EvilOfDarkness
{
	/// <summary>
	/// 미션 주기
	/// </summary>
	public enum eMissionPeriodType
	{
		Daily = 1,
		Weekly = 2,
	}
}
