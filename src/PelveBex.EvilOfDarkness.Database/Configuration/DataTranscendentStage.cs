/*
 * Stage row pairing generalTypeCode with stageNumberInAct.
 */
namespace PelveBex.EvilOfDarkness.Database.Configuration
{
	public class DataTranscendentStage
	{
		public int generalTypeCode;
		public int stageNumberInAct;
	}
}
