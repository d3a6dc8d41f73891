/*
 * Reward row with occupationType, a winCountMinRange to winCountMaxRange span, and winCount.
 */
namespace PelveBex.EvilOfDarkness.Database.Configuration
{
	public class DataOccupationReward
	{
		public int rewardGeneralCode;
		public int occupationType;
		public int winCountMinRange;
		public int winCountMaxRange;
		public int winCount;
	}
}
