/*
 * Gold exchange row declaring one generalTypeCode.
 */
namespace PelveBex.EvilOfDarkness.Database.Configuration
{
	public class DataShopGoldExchange
	{
		public int generalTypeCode;
	}
}
