/*
 * Immutable code-and-count pair; the constructor stores any ints as given, zero or negative
 * included.
 */
namespace PelveBex.EvilOfDarkness.Protocol.Common.Data
{
	/// <summary>
	/// 재화(아이템) 코드와 수량
	/// </summary>
	public class Worth
	{
		public readonly int worthCode;
		public readonly int worthCount;


		public Worth(int worthCode, int worthCount)
		{
			this.worthCode = worthCode;
			this.worthCount = worthCount;
		}
	}
}
