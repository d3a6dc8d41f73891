/*
 * Gacha shop row declaring one generalTypeCode.
 */
namespace PelveBex.EvilOfDarkness.Database.Configuration
{
	public class DataShopGacha
	{
		public int generalTypeCode;
	}
}
