/*
 * Occupation skill row declaring one skillCode.
 */
namespace PelveBex.EvilOfDarkness.Database.Configuration
{
	public class DataOccupationSkillSetting
	{
		public int skillCode;
	}
}
