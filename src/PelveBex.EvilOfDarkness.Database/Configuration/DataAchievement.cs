/*
 * Achievement row: a code, an achievementType string and three mission integers.
 */
namespace PelveBex.EvilOfDarkness.Database.Configuration
{
	public class DataAchievement
	{
		public int generalTypeCode;
		public string achievementType;
		public int missionType;
		public int subMissionType;
		public int clearType;
	}
}
