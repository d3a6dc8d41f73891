/*
 * Row pairing alchemyGStoneGroupId with a gStoneTypeCode.
 */
namespace PelveBex.EvilOfDarkness.Database.Configuration
{
	public class DataNeedsGStoneGroup
	{
		public int alchemyGStoneGroupId;
		public int gStoneTypeCode;
	}
}
