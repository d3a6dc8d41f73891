/*
 * Package row: marketType, productId string and generalTypeCode.
 */
namespace PelveBex.EvilOfDarkness.Database.Configuration
{
	public class DataShopPackage
	{
		public int marketType;
		public string productId;
		public int generalTypeCode;
	}
}
