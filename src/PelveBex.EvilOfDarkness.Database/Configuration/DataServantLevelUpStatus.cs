/*
 * Level-up status row declaring one generalTypeCode.
 */
namespace PelveBex.EvilOfDarkness.Database.Configuration
{
	public class DataServantLevelUpStatus
	{
		public int generalTypeCode;
	}
}
