/*
 * Gacha reward row: a generalTypeCode and an integer count.
 */
namespace PelveBex.EvilOfDarkness.Database.Configuration
{
	public class DataGachaReward
	{
		public int generalTypeCode;
		public int count;
	}
}
