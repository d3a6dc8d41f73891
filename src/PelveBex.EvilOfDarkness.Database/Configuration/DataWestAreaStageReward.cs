/*
 * Reward row keyed by stageGeneralCode and requiredClass, giving a rewardGeneralCode.
 */
namespace PelveBex.EvilOfDarkness.Database.Configuration
{
	public class DataWestAreaStageReward
	{
		public int stageGeneralCode;
		public string requiredClass;
		public int rewardGeneralCode;
	}
}
