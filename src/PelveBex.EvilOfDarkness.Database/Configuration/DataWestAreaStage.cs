/*
 * Stage row with act position and previous and next codes; the example prints generalTypeCode and
 * actNumber.
 */
namespace PelveBex.EvilOfDarkness.Database.Configuration
{
	public class DataWestAreaStage
	{
		public int generalTypeCode;
		public int actNumber;
		public int stageNumberInAct;
		public int previousStageCode;
		public int nextStageCode;
	}
}
