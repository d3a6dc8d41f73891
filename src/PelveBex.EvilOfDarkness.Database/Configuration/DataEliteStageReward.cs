/*
 * Reward row adding nothing to DataStageReward, yet selected by its own type.
 */
namespace PelveBex.EvilOfDarkness.Database.Configuration
{
	public class DataEliteStageReward : DataStageReward
	{
	}
}
