/*
 * Reward row with partyRewardGroupCode, partyUserCount, partyPlayRankType and combatRank beside
 * generalTypeCode.
 */
namespace PelveBex.EvilOfDarkness.Database.Configuration
{
	public class DataPartyContributivenessReward
	{
		public int generalTypeCode;
		public int partyRewardGroupCode;
		public int partyUserCount;
		public int partyPlayRankType;
		public int combatRank;
	}
}
