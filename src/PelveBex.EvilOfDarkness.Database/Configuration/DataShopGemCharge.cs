/*
 * Gem charge row: productId string, marketType and generalTypeCode.
 */
namespace PelveBex.EvilOfDarkness.Database.Configuration
{
	public class DataShopGemCharge
	{
		public string productId;
		public int marketType;
		public int generalTypeCode;
	}
}
