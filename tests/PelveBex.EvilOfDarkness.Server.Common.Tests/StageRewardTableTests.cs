/*
 * Checks stage reward lookups across six reward tables, one per game mode, each filled with the
 * same three rows. StageRewardTable is read by mode, stage and class. The mode-specific tables are
 * read by stage and class or by reward code. Class filtering is expected to keep the rows for all
 * classes plus the rows naming the class.
 */
using System.Linq;
using TableEnum;
using Xunit;

namespace PelveBex.EvilOfDarkness.Server.Configuration.Tests
{
	public class StageRewardTableTests
	{
		/// <summary>
		/// Pairs each reward table with the mode whose rewards it supplies. Both the inserts and
		/// the per-mode assertions walk this list.
		/// </summary>
		private static readonly (string table, eInGameMode mode)[] RewardTables =
		{
			("DataStageReward", eInGameMode.Normal), ("DataEliteStageReward", eInGameMode.Elite), ("DataRiftStageReward", eInGameMode.RiftBattle),
			("DataTranscendentStageReward", eInGameMode.Meditation), ("DataWeeklyStageReward", eInGameMode.Weekly), ("DataGuardianRaidReward", eInGameMode.GuardianRaid),
		};

		/// <summary>
		/// Each reward table: stage 10 has reward 1 for all classes and reward 2 for Berserker, and reward 3 for the 4th class spelled "knight".
		/// </summary>
		private static void InsertRewards()
		{
			TestDatabase.Create();
			// itemMaxCount carries the mode's int value, so reading it back proves a mode's rows
			// came from its own table. dropRate is written as a double and expected back as 0.5f.
			foreach (var rewardTable in RewardTables)
				TestDatabase.Insert(rewardTable.table,
					new { stageGeneralCode = 10, rewardGeneralCode = 1, requiredClass = "All", itemMaxCount = (int)rewardTable.mode, dropRate = 0.5 },
					new { stageGeneralCode = 10, rewardGeneralCode = 2, requiredClass = "BERSERKER" },
					new { stageGeneralCode = 10, rewardGeneralCode = 3, requiredClass = "knight" });
		}

		[Fact]
		public void EachModeGivesTheStageRewardsOfAClass()
		{
			InsertRewards();

			var table = new StageRewardTable(1);

			foreach (var rewardTable in RewardTables)
			{
				// Berserker gets the All row and its own row, codes 1 and 2.
				var berserker = table.GetDataStageRewards(rewardTable.mode, 10, eCharacterClass.Berserker);
				Assert.Equal(new[] { 1, 2 }, berserker.Select(reward => reward.rewardGeneralCode).OrderBy(code => code));
				Assert.Equal((int)rewardTable.mode, berserker.Single(reward => reward.rewardGeneralCode == 1).itemMaxCount);
				Assert.Equal(0.5f, berserker.Single(reward => reward.rewardGeneralCode == 1).dropRate);
				// Apostle is expected to get code 3, from the row spelled knight, along with the
				// All row.
				Assert.Equal(new[] { 1, 3 }, table.GetDataStageRewards(rewardTable.mode, 10, eCharacterClass.Apostle).Select(reward => reward.rewardGeneralCode).OrderBy(code => code));
				// DemonHunter matches only the All row. Stage 11 has no rows and gives null.
				Assert.Single(table.GetDataStageRewards(rewardTable.mode, 10, eCharacterClass.DemonHunter));
				Assert.Null(table.GetDataStageRewards(rewardTable.mode, 11, eCharacterClass.Archon));
			}
		}

		[Fact]
		public void EliteStageRewardsAreFoundByClassAndByRewardCode()
		{
			InsertRewards();

			var table = new EliteStageRewardTable(1);

			// Elite lookups by class take the class as a byte.
			Assert.Equal(new[] { 1, 3 }, table.GetDataEliteStageRewards(10, (byte)eCharacterClass.Knight).Select(reward => reward.rewardGeneralCode).OrderBy(code => code));
			Assert.Single(table.GetDataEliteStageRewards(10, (byte)eCharacterClass.Archon));
			Assert.Null(table.GetDataEliteStageRewards(11, (byte)eCharacterClass.Archon));
			// Lookup by reward code ignores class, so the Berserker-only row 2 and the knight row
			// 3 are both found, and code 4 matches no row.
			Assert.Equal(2, table.GetDataEliteStageReward(10, 2).rewardGeneralCode);
			Assert.Equal(3, table.GetDataEliteStageReward(10, 3).rewardGeneralCode);
			Assert.Null(table.GetDataEliteStageReward(10, 4));
		}

		[Fact]
		public void RewardTablesFindRowsByRewardAndStage()
		{
			InsertRewards();
			// Two guardian-stone rewards for stage 10 and one rift-stone reward for stage 20 are
			// added beside the InsertRewards rows.
			TestDatabase.Insert("DataTranscendentGuardianStoneReward", new { stageGeneralCode = 10, rewardGeneralCode = 4 }, new { stageGeneralCode = 10, rewardGeneralCode = 5 });
			TestDatabase.Insert("DataRiftStageRiftStoneReward", new { stageGeneralCode = 20, rewardGeneralCode = 6 });

			// Each lookup here goes by reward code alone and reads back stage 10 from the
			// InsertRewards rows.
			Assert.Equal(10, new RiftStageRewardTable(1).GetDataRiftStageReward(2).stageGeneralCode);
			Assert.Equal(10, new TranscendentStageRewardTable(1).GetDataTranscendentStageReward(3).stageGeneralCode);
			Assert.Equal(10, new WeeklyStageRewardTable(1).GetDataWeeklyStageReward(1).stageGeneralCode);
			var guardianStoneRewards = new TranscendentGuardianStoneRewardTable(1);
			Assert.Equal(2, guardianStoneRewards.GetDataTranscendentGuardianStoneRewards(10).Length);
			Assert.Equal(5, guardianStoneRewards.GetDataTranscendentGuardianStoneReward(10, 5).rewardGeneralCode);
			Assert.Null(guardianStoneRewards.GetDataTranscendentGuardianStoneRewards(20));
			var riftStoneRewards = new RiftStageRiftStoneRewardTable(1);
			Assert.Single(riftStoneRewards.Get(20));
			Assert.Equal(6, riftStoneRewards.Get(20, 6).rewardGeneralCode);
			// Stage 10 has reward rows in other tables but none for rift stones, so the result is
			// null.
			Assert.Null(riftStoneRewards.Get(10));
		}
	}
}
