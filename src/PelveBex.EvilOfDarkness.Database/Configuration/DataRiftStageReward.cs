/*
 * Rift reward row with no fields beyond those of DataStageReward.
 */
namespace PelveBex.EvilOfDarkness.Database.Configuration
{
	public class DataRiftStageReward : DataStageReward
	{
	}
}
