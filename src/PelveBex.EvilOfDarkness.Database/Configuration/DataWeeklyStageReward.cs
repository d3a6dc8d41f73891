/*
 * Weekly reward row that declares nothing beyond DataStageReward's members.
 */
namespace PelveBex.EvilOfDarkness.Database.Configuration
{
	public class DataWeeklyStageReward : DataStageReward
	{
	}
}
