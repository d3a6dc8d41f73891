/*
 * Ranking row bounding each rankGrade by float minRate–maxRate and long minCount–maxCount.
 */
namespace PelveBex.EvilOfDarkness.Database.Configuration
{
	public class DataPvpRanking
	{
		public int rewardGeneralCode;
		public int rankGrade;
		public float minRate;
		public float maxRate;
		public long minCount;
		public long maxCount;
	}
}
