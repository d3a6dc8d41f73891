/*
 * Reward row inheriting every member from DataStageReward and declaring none.
 */
namespace PelveBex.EvilOfDarkness.Database.Configuration
{
	public class DataTranscendentStageReward : DataStageReward
	{
	}
}
