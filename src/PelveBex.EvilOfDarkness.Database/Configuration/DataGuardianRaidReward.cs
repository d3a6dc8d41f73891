/*
 * Reward row with DataStageReward's members only, fetched by GetDataGuardianRaidRewards.
 */
namespace PelveBex.EvilOfDarkness.Database.Configuration
{
	public class DataGuardianRaidReward : DataStageReward
	{
	}
}
