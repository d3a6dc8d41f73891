/*
 * Stage row with act and in-act numbers plus previous and next stage codes.
 */
namespace PelveBex.EvilOfDarkness.Database.Configuration
{
	public class DataEliteStage
	{
		public int generalTypeCode;
		public int actNumber;
		public int stageNumberInAct;
		public int previousStageCode;
		public int nextStageCode;
	}
}
