namespace PelveBex.Utility
{
	/// <summary>
	/// 배열(리스트) 인덱스 도우미
	/// </summary>
	public static class IndexInt
	{
		public static bool IsValidArrayIndex(int index, int count)
		{
			return index >= 0 && index < count;
		}

		/// <summary>
		/// 마지막 인덱스 (count가 0이면 -1)
		/// </summary>
		public static int Last(int count)
		{
			return count - 1;
		}
	}
}
