/*
 * Store row: productSlot, generalTypeCode, itemTypeCode and an integer dropRate.
 */
namespace PelveBex.EvilOfDarkness.Database.Configuration
{
	public class DataServantPieceStoreProduct
	{
		public int productSlot;
		public int generalTypeCode;
		public int itemTypeCode;
		public int dropRate;
	}
}
