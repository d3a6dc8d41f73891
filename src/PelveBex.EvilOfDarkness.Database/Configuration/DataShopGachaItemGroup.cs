/*
 * Row pairing gachaItemGroupCode with a requiredClass string.
 */
namespace PelveBex.EvilOfDarkness.Database.Configuration
{
	public class DataShopGachaItemGroup
	{
		public string requiredClass;
		public int gachaItemGroupCode;
	}
}
