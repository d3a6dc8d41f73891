namespace PelveBex.EvilOfDarkness.Define
{
	/// <summary>
	/// 범용 타입 코드: 0 이하는 없음
	/// </summary>
	public static class GeneralTypeCode
	{
		public const int NONE = 0;

		public static bool IsValid(int generalTypeCode)
		{
			return generalTypeCode > NONE;
		}
	}
}
