/*
 * Guardian raid row declaring one integer generalTypeCode.
 */
namespace PelveBex.EvilOfDarkness.Database.Configuration
{
	public class DataGuardianRaid
	{
		public int generalTypeCode;
	}
}
