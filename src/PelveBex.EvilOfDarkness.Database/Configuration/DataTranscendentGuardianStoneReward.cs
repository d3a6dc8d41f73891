/*
 * Row linking stageGeneralCode to rewardGeneralCode, read by
 * GetDataTranscendentGuardianStoneRewards.
 */
namespace PelveBex.EvilOfDarkness.Database.Configuration
{
	public class DataTranscendentGuardianStoneReward
	{
		public int stageGeneralCode;
		public int rewardGeneralCode;
	}
}
