/*
 * Package row with marketType, productId and generalTypeCode, plus characterLv.
 */
namespace PelveBex.EvilOfDarkness.Database.Configuration
{
	public class DataShopLevelupPackage
	{
		public int marketType;
		public string productId;
		public int generalTypeCode;
		public int characterLv;
	}
}
