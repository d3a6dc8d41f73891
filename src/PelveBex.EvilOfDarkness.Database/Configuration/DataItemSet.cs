/*
 * Item set row declaring one generalTypeCode.
 */
namespace PelveBex.EvilOfDarkness.Database.Configuration
{
	public class DataItemSet
	{
		public int generalTypeCode;
	}
}
