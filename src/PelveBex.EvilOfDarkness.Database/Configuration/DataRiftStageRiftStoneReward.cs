/*
 * Row linking stageGeneralCode to rewardGeneralCode, read by GetDataRiftStageRiftStoneRewards.
 */
namespace PelveBex.EvilOfDarkness.Database.Configuration
{
	public class DataRiftStageRiftStoneReward
	{
		public int stageGeneralCode;
		public int rewardGeneralCode;
	}
}
