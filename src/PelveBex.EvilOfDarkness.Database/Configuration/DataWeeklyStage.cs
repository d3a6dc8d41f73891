/*
 * Weekly stage row keyed by code, an integer dayOfWeek and stageNumberInAct.
 */
namespace PelveBex.EvilOfDarkness.Database.Configuration
{
	public class DataWeeklyStage
	{
		public int generalTypeCode;
		public int dayOfWeek;
		public int stageNumberInAct;
	}
}
