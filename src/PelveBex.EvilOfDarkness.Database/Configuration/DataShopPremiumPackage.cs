/*
 * Premium package row: marketType, productId string and generalTypeCode.
 */
namespace PelveBex.EvilOfDarkness.Database.Configuration
{
	public class DataShopPremiumPackage
	{
		public int marketType;
		public string productId;
		public int generalTypeCode;
	}
}
