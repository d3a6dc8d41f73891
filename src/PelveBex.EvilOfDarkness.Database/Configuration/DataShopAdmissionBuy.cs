/*
 * Row declaring one generalTypeCode, read by GetDataShopAdmissionBuys.
 */
namespace PelveBex.EvilOfDarkness.Database.Configuration
{
	public class DataShopAdmissionBuy
	{
		public int generalTypeCode;
	}
}
