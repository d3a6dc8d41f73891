/*
 * Mission row: code, periodType string, and mission, sub-mission and clear types.
 */
namespace PelveBex.EvilOfDarkness.Database.Configuration
{
	public class DataMission
	{
		public int generalTypeCode;
		public string periodType;
		public int missionType;
		public int subMissionType;
		public int clearType;
	}
}
