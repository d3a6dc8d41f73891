/*
 * Row with one generalTypeCode, a type distinct from DataShopGuild.
 */
namespace PelveBex.EvilOfDarkness.Database.Configuration
{
	public class DataGuildShop
	{
		public int generalTypeCode;
	}
}
