namespace PelveBex.EvilOfDarkness
{
	public static class MathUtility
	{
		/// <summary>
		/// 비율(0~1)을 백분율(0~100)로
		/// </summary>
		public static double RatioToPercent(double ratio)
		{
			return ratio * 100.0;
		}
	}
}
