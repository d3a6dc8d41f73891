using System;


namespace PelveBex.EvilOfDarkness.Define
{
	public static class Stage
	{
		/// <summary>
		/// 정의된 점령전 모드인지 (None 제외)
		/// </summary>
		public static bool IsValidOccupationWarMode(eOccupationWarMode mode)
		{
			return mode != eOccupationWarMode.None && Enum.IsDefined(typeof(eOccupationWarMode), mode);
		}
	}
}
