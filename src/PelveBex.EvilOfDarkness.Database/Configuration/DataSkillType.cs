/*
 * Skill type row pairing skillCode with a requiredClass string.
 */
namespace PelveBex.EvilOfDarkness.Database.Configuration
{
	public class DataSkillType
	{
		public int skillCode;
		public string requiredClass;
	}
}
