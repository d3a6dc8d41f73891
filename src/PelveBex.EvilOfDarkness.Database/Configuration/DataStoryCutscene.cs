/*
 * Cutscene row declaring one generalTypeCode.
 */
namespace PelveBex.EvilOfDarkness.Database.Configuration
{
	public class DataStoryCutscene
	{
		public int generalTypeCode;
	}
}
