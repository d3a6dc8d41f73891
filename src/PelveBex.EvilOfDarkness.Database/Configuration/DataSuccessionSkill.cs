/*
 * Succession skill row declaring one generalTypeCode.
 */
namespace PelveBex.EvilOfDarkness.Database.Configuration
{
	public class DataSuccessionSkill
	{
		public int generalTypeCode;
	}
}
