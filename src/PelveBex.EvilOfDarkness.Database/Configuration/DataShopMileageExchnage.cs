/*
 * Row with one generalTypeCode, read by GetDataShopMileageExchanges.
 */
namespace PelveBex.EvilOfDarkness.Database.Configuration
{
	public class DataShopMileageExchnage
	{
		public int generalTypeCode;
	}
}
