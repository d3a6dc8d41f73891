/*
 * Ranking row: a rewardType string with an integer rankGrade.
 */
namespace PelveBex.EvilOfDarkness.Database.Configuration
{
	public class DataGuildWarRanking
	{
		public string rewardType;
		public int rankGrade;
	}
}
