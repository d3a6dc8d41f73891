/*
 * Stage row placing a stage in its act, with previous and next codes.
 */
namespace PelveBex.EvilOfDarkness.Database.Configuration
{
	public class DataStage
	{
		public int generalTypeCode;
		public int actNumber;
		public int stageNumberInAct;
		public int previousStageCode;
		public int nextStageCode;
	}
}
