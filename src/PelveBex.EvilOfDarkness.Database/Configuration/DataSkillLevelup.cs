/*
 * Row keyed by skillCode and skillLevel, with needSkillPoint and projectileDivisionIndex.
 */
namespace PelveBex.EvilOfDarkness.Database.Configuration
{
	public class DataSkillLevelup
	{
		public int projectileDivisionIndex;
		public int skillCode;
		public int skillLevel;
		public int needSkillPoint;
	}
}
