namespace PelveBex.EvilOfDarkness
{
	/// <summary>
	/// PelveBex.Utility.IndexInt를 정적 호출과 int 확장 메서드로 제공
	/// </summary>
	public static class Utility
	{
		public static bool IsValidArrayIndex(this int index, int count)
		{
			return global::PelveBex.Utility.IndexInt.IsValidArrayIndex(index, count);
		}

		public static class IndexInt
		{
			public static int Last(int count)
			{
				return global::PelveBex.Utility.IndexInt.Last(count);
			}
		}
	}
}
