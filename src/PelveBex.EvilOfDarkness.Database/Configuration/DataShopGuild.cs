/*
 * Shop row with one generalTypeCode, a type distinct from DataGuildShop.
 */
namespace PelveBex.EvilOfDarkness.Database.Configuration
{
	public class DataShopGuild
	{
		public int generalTypeCode;
	}
}
