/*
 * Row keyed by a single integer gachaGradeGroupCode.
 */
namespace PelveBex.EvilOfDarkness.Database.Configuration
{
	public class DataShopGachaGradeGroup
	{
		public int gachaGradeGroupCode;
	}
}
