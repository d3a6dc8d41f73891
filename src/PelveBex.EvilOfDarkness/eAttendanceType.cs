namespace PelveBex.EvilOfDarkness
{
	/// <summary>
	/// 출석 종류
	/// </summary>
	public enum eAttendanceType
	{
		Normal = 1,
		Event = 2,
	}
}
