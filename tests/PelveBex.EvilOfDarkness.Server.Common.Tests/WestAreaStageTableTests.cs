/*
 * Checks the west-area stage and reward tables against rows seeded into a fresh database. Each
 * test calls TestDatabase.Create and then Insert before constructing a table, since the
 * constructor loads from whatever database the shared connection string names at that moment.
 */
using System.Linq;
using Xunit;

namespace PelveBex.EvilOfDarkness.Server.Configuration.Tests
{
	public class WestAreaStageTableTests
	{
		/// <summary>
		/// Act 1: stages 101, 102 (linked both ways); act 2: stages 201, 202. Out of order, to be sorted on load.
		/// </summary>
		internal static readonly object[] StageRows =
		{
			new { generalTypeCode = 202, actNumber = 2, stageNumberInAct = 2, previousStageCode = 201, nextStageCode = 0 },
			new { generalTypeCode = 102, actNumber = 1, stageNumberInAct = 2, previousStageCode = 101, nextStageCode = 0 },
			new { generalTypeCode = 101, actNumber = 1, stageNumberInAct = 1, previousStageCode = 0, nextStageCode = 102 },
			new { generalTypeCode = 201, actNumber = 2, stageNumberInAct = 1, previousStageCode = 0, nextStageCode = 202 },
		};

		[Fact]
		public void StagesAreFoundByCodeActAndNeighbour()
		{
			TestDatabase.Create();
			TestDatabase.Insert("DataWestAreaStage", StageRows);

			var table = new WestAreaStageTable(1);

			Assert.Equal(1, table.Get(101).actNumber);
			Assert.Equal(202, table.Get(2, 2).generalTypeCode);
			Assert.Equal(new[] { 101, 102 }, table.GetInAct(1).Select(stage => stage.generalTypeCode));
			// Stage numbers absent from the act come back as null entries in place, so the result
			// keeps one slot per requested number.
			Assert.Equal(new int?[] { 202, null }, table.GetInAct(2, 2, 3).Select(stage => stage?.generalTypeCode));
			// An act with no stages yields null, not an empty sequence.
			Assert.Null(table.GetInAct(3));
			Assert.Equal(2, table.GetCountInAct(2));
			Assert.Equal(102, table.Next(101).generalTypeCode);
			// The seeded row for 102 has nextStageCode 0, yet 201 is expected, so Next follows the
			// sorted order across the act boundary.
			Assert.Equal(201, table.Next(102).generalTypeCode);
			Assert.Null(table.Next(202));
			Assert.Equal(201, table.Previous(202).generalTypeCode);
			Assert.Equal(102, table.Previous(201).generalTypeCode);
			Assert.Null(table.Previous(101));
			Assert.Equal(201, table.GetFirstInAct(2).generalTypeCode);
			Assert.Equal(102, table.GetLastInAct(1).generalTypeCode);
			Assert.Equal(101, table.First.generalTypeCode);
			Assert.Equal(202, table.Last.generalTypeCode);
			Assert.Equal(1, table.FirstActNumber);
			Assert.Equal(2, table.LastActNumber);
		}

		[Fact]
		public void RewardsOfAllClassesGoToEachClass()
		{
			TestDatabase.Create();
			TestDatabase.Insert("DataWestAreaStageReward",
				new { stageGeneralCode = 101, requiredClass = "CharacterClass_All", rewardGeneralCode = 1 },
				new { stageGeneralCode = 101, requiredClass = "Berserker", rewardGeneralCode = 2 },
				new { stageGeneralCode = 101, requiredClass = "CharacterClass_3", rewardGeneralCode = 3 });

			var table = new WestAreaStageRewardTable(1);

			// CharacterClass_All rows apply to every class, so Berserker gets reward 1 plus its
			// own reward 2; the codes are sorted before comparing because result order is not part
			// of what is checked.
			Assert.Equal(new[] { 1, 2 }, table.Get(101, eCharacterClass.Berserker).Select(reward => reward.rewardGeneralCode).OrderBy(code => code));
			Assert.Equal(new[] { 1, 3 }, table.Get(101, eCharacterClass.Archon).Select(reward => reward.rewardGeneralCode).OrderBy(code => code));
			Assert.Single(table.Get(101, eCharacterClass.Knight));
			// Stage code 0, the CharacterClass_All value itself and a stage without rows all give
			// null.
			Assert.Null(table.Get(0, eCharacterClass.Knight));
			Assert.Null(table.Get(101, eCharacterClass.CharacterClass_All));
			Assert.Null(table.Get(102, eCharacterClass.Knight));
		}

		[Fact]
		public void RewardOfNoClassStopsTheLoad()
		{
			TestDatabase.Create();
			TestDatabase.Insert("DataWestAreaStageReward", new { stageGeneralCode = 101, requiredClass = "Paladin", rewardGeneralCode = 1 });

			// A requiredClass value the loader cannot map makes the whole constructor throw
			// instead of skipping the row.
			Assert.Throws<GameException>(() => new WestAreaStageRewardTable(1));
		}
	}
}
