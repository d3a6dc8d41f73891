/*
 * Event package row: productId string, marketType and generalTypeCode.
 */
namespace PelveBex.EvilOfDarkness.Database.Configuration
{
	public class DataShopEventPackage
	{
		public string productId;
		public int marketType;
		public int generalTypeCode;
	}
}
