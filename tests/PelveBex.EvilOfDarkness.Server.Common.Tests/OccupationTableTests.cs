/*
 * Checks occupation reward, skill and stage tables, party contribution rewards and PvP rankings
 * against rows inserted into a freshly created test database. Most assertions cover ordered
 * neighbours within a group, lookups by win record or rank, and mode or rank-type values of zero
 * that are expected to give null.
 */
using Xunit;

namespace PelveBex.EvilOfDarkness.Server.Configuration.Tests
{
	public class OccupationTableTests
	{
		private const int Normal = (int)eOccupationWarMode.Normal;

		[Fact]
		public void OccupationRewardsFollowWinCountPerMode()
		{
			TestDatabase.Create();
			// Normal has win bands 0–4, 5–9 and 10–99, inserted out of order; Guild has one row,
			// and one row uses mode value 0.
			TestDatabase.Insert("DataOccupationReward",
				new { rewardGeneralCode = 2, occupationType = Normal, winCount = 5, winCountMinRange = 5, winCountMaxRange = 9 },
				new { rewardGeneralCode = 1, occupationType = Normal, winCount = 0, winCountMinRange = 0, winCountMaxRange = 4 },
				new { rewardGeneralCode = 3, occupationType = Normal, winCount = 10, winCountMinRange = 10, winCountMaxRange = 99 },
				new { rewardGeneralCode = 4, occupationType = (int)eOccupationWarMode.Guild, winCount = 0, winCountMinRange = 0, winCountMaxRange = 99 },
				new { rewardGeneralCode = 5, occupationType = 0, winCount = 0, winCountMinRange = 0, winCountMaxRange = 99 });

			var table = new OccupationRewardTable(1);
			var normal = eOccupationWarMode.Normal;

			Assert.Equal(5, table.Get(2).winCount);
			// Ordered by win count (0, 5, 10), index 1 is reward 2.
			Assert.Equal(2, table.Get(normal, 1).rewardGeneralCode);
			// A record of 7 falls in the 5–9 band, which is reward 2.
			Assert.Equal(2, table.GetByRecord(normal, 7).rewardGeneralCode);
			Assert.Equal(1, table.GetPrevious(2).rewardGeneralCode);
			Assert.Equal(3, table.GetNext(2).rewardGeneralCode);
			// Reward 3 is the last Normal row, so it has no next row.
			Assert.Null(table.GetNext(3));
			Assert.Equal(1, table.GetPrevious(normal, 7).rewardGeneralCode);
			Assert.Equal(3, table.GetNext(normal, 7).rewardGeneralCode);
			Assert.Equal(1, table.GetFirst(normal).rewardGeneralCode);
			Assert.Equal(3, table.GetLast(normal).rewardGeneralCode);
			Assert.Equal(4, table.GetLast(eOccupationWarMode.Guild).rewardGeneralCode);
			// A row with mode value 0 exists, yet None is expected to give null.
			Assert.Null(table.GetFirst(eOccupationWarMode.None));
		}

		[Fact]
		public void OccupationSkillsAndStagesAreFound()
		{
			TestDatabase.Create();
			TestDatabase.Insert("DataOccupationSkillSetting", new { skillCode = 1 });
			TestDatabase.Insert("DataOccupationStage", new { generalTypeCode = 2, occupationType = Normal }, new { generalTypeCode = 3, occupationType = (int)eOccupationWarMode.Guild });

			var stages = new OccupationStageTable(1);

			Assert.NotNull(new OccupationSkillSettingTable(1).Get(1));
			Assert.Equal(Normal, stages.GetByTypeCode(2).occupationType);
			Assert.Equal(3, stages.GetByOccupationWarMode(eOccupationWarMode.Guild).generalTypeCode);
		}

		[Fact]
		public void PartyRewardsFollowCombatRankPerGroupMemberCountAndRankType()
		{
			TestDatabase.Create();
			var damage = (int)ePartyPlayRankType.eDamage;
			// Damage rows for ranks 2, 1, 3 share group 1 and 4 members; the heal row and the
			// rank-type 0 row form separate groups.
			TestDatabase.Insert("DataPartyContributivenessReward",
				new { generalTypeCode = 2, partyRewardGroupCode = 1, partyUserCount = 4, partyPlayRankType = damage, combatRank = 2 },
				new { generalTypeCode = 1, partyRewardGroupCode = 1, partyUserCount = 4, partyPlayRankType = damage, combatRank = 1 },
				new { generalTypeCode = 3, partyRewardGroupCode = 1, partyUserCount = 4, partyPlayRankType = damage, combatRank = 3 },
				new { generalTypeCode = 4, partyRewardGroupCode = 1, partyUserCount = 4, partyPlayRankType = (int)ePartyPlayRankType.eHeal, combatRank = 1 },
				new { generalTypeCode = 5, partyRewardGroupCode = 1, partyUserCount = 4, partyPlayRankType = 0, combatRank = 1 });

			var table = new PartyContributivenessRewardTable(1);
			var eDamage = ePartyPlayRankType.eDamage;

			Assert.Equal(3, table.Get(3).combatRank);
			Assert.Equal(2, table.Get(1, 4, eDamage, 2).generalTypeCode);
			Assert.Equal(1, table.GetPrevious(1, 4, eDamage, 2).generalTypeCode);
			Assert.Equal(3, table.GetNext(1, 4, eDamage, 2).generalTypeCode);
			Assert.Equal(1, table.GetFirst(1, 4, eDamage).generalTypeCode);
			Assert.Equal(3, table.GetLast(1, 4, eDamage).generalTypeCode);
			Assert.Equal(4, table.GetLast(1, 4, ePartyPlayRankType.eHeal).generalTypeCode);
			// No row has 3 members, so the result is expected to be null.
			Assert.Null(table.Get(1, 3, eDamage, 1));
			// A row with rank type 0 exists, yet eNULL is expected to give null.
			Assert.Null(table.GetFirst(1, 4, ePartyPlayRankType.eNULL));
		}

		[Fact]
		public void PvpGradesAreCalculatedByCountOrRateBand()
		{
			TestDatabase.Create();
			// Grade 3 uses a count band of 1–10, and grades 2 and 1 use rate bands of 1–50 and
			// 50.5–100; -1 marks a bound the row does not use.
			TestDatabase.Insert("DataPvpRanking",
				new { rewardGeneralCode = 13, rankGrade = 3, minCount = 1, maxCount = 10, minRate = -1, maxRate = -1 },
				new { rewardGeneralCode = 12, rankGrade = 2, minCount = -1, maxCount = -1, minRate = 1, maxRate = 50 },
				new { rewardGeneralCode = 11, rankGrade = 1, minCount = -1, maxCount = -1, minRate = 50.5, maxRate = 100 });

			var table = new PvpRankingTable(1);

			Assert.Equal(2, table.GetByTypeCode(12).rankGrade);
			Assert.Equal(13, table.GetByGrade(3).rewardGeneralCode);
			// Rank 5 of 1000 falls in the 1–10 count band, which gives grade 3.
			Assert.Equal(3, table.CalculateGrade(5, 1000));
			// Rank 300 of 1000 is 30 percent, inside 1–50, which gives grade 2; rank 900 is 90
			// percent, inside 50.5–100, which gives grade 1.
			Assert.Equal(2, table.CalculateGrade(300, 1000));
			Assert.Equal(1, table.CalculateGrade(900, 1000));
			// A total of 0 is expected to give grade 0.
			Assert.Equal(0, table.CalculateGrade(5, 0));
			// First and Last are expected in grade order, 1 then 3, although the rows were
			// inserted in the order 3, 2, 1.
			Assert.Equal(1, table.First.rankGrade);
			Assert.Equal(3, table.Last.rankGrade);
			Assert.Equal(3, table.Count);
		}
	}
}
