/*
 * Checks the stage tables built from test-database rows. These cover normal and elite stages by
 * code, act and neighbour, weekly stages by weekday and number, transcendent stages by grade, rift
 * waves by grade and wave, act rewards by mode and act, and some single-code tables. The normal
 * and elite tests share one row set, expected to hold stages 101 and 102 in act 1 and 201 and 202
 * in act 2. Elsewhere rows go in out of order, so first, last, previous and next are shown to
 * follow numbers.
 */
using System;
using System.Linq;
using TableEnum;
using Xunit;

namespace PelveBex.EvilOfDarkness.Server.Configuration.Tests
{
	public class StageTableTests
	{
		[Fact]
		public void StageTableFindsStagesByCodeActAndNeighbour()
		{
			TestDatabase.Create();
			TestDatabase.Insert("DataStage", WestAreaStageTableTests.StageRows);

			var table = new StageTable(1);

			// Get with an act and a stage number: act 2, stage 2 is code 202.
			Assert.Equal(202, table.Get(2, 2).generalTypeCode);
			Assert.Equal(new[] { 201, 202 }, table.GetInAct(2).Select(stage => stage.generalTypeCode));
			// The two extra numbers narrow the stages of act 1, and 1 and 2 still cover both of
			// them.
			Assert.Equal(new[] { 101, 102 }, table.GetInAct(1, 1, 2).Select(stage => stage.generalTypeCode));
			Assert.Equal(2, table.GetCountInAct(1));
			// Next and Previous cross act borders: 201 follows 102, and 102 precedes 201.
			Assert.Equal(201, table.Next(102).generalTypeCode);
			Assert.Equal(102, table.Previous(201).generalTypeCode);
			Assert.Equal(101, table.Previous(102).generalTypeCode);
			Assert.Equal(201, table.GetFirstInAct(2).generalTypeCode);
			Assert.Equal(202, table.GetLastInAct(2).generalTypeCode);
			Assert.Equal(101, table.First.generalTypeCode);
			Assert.Equal(202, table.Last.generalTypeCode);
			// First and last act numbers come from the acts present, 1 and 2.
			Assert.Equal(2, table.LastActNumber);
			Assert.Equal(1, table.FirstActNumber);
		}

		[Fact]
		public void EliteStageTableFindsStagesByCodeActAndNeighbour()
		{
			TestDatabase.Create();
			TestDatabase.Insert("DataEliteStage", WestAreaStageTableTests.StageRows);

			var table = new EliteStageTable(1);

			// Beyond the normal-stage checks, an elite stage's act is also read from its code
			// alone: 102 is in act 1.
			Assert.Equal(1, table.Get(102).actNumber);
			Assert.Equal(102, table.Get(1, 2).generalTypeCode);
			Assert.Equal(new[] { 101, 102 }, table.GetInAct(1).Select(stage => stage.generalTypeCode));
			Assert.Equal(new[] { 201, 202 }, table.GetInAct(2, 1, 2).Select(stage => stage.generalTypeCode));
			Assert.Equal(2, table.GetCountInAct(2));
			Assert.Equal(201, table.Next(102).generalTypeCode);
			Assert.Equal(202, table.Next(201).generalTypeCode);
			Assert.Equal(102, table.Previous(201).generalTypeCode);
			Assert.Equal(101, table.GetFirstInAct(1).generalTypeCode);
			Assert.Equal(102, table.GetLastInAct(1).generalTypeCode);
			Assert.Equal(101, table.First.generalTypeCode);
			Assert.Equal(202, table.Last.generalTypeCode);
			Assert.Equal(1, table.FirstActNumber);
			Assert.Equal(2, table.LastActNumber);
		}

		[Fact]
		public void WeeklyStagesAreFoundByDayAndGrade()
		{
			TestDatabase.Create();
			// dayOfWeek 1 matches DayOfWeek.Monday, whose value is 1. Monday rows go in as numbers
			// 2 then 1, followed by a Tuesday row.
			TestDatabase.Insert("DataWeeklyStage",
				new { generalTypeCode = 12, dayOfWeek = 1, stageNumberInAct = 2 },
				new { generalTypeCode = 11, dayOfWeek = 1, stageNumberInAct = 1 },
				new { generalTypeCode = 21, dayOfWeek = 2, stageNumberInAct = 1 });

			var table = new WeeklyStageTable(1);

			Assert.Equal(2, table.Get(21).dayOfWeek);
			// Within Monday, stage number 2 is code 12, with code 11 before it.
			Assert.Equal(12, table.Get(DayOfWeek.Monday, 2).generalTypeCode);
			Assert.Equal(11, table.Previous(DayOfWeek.Monday, 2).generalTypeCode);
			Assert.Equal(12, table.Next(DayOfWeek.Monday, 1).generalTypeCode);
			Assert.Equal(11, table.First(DayOfWeek.Monday).generalTypeCode);
			Assert.Equal(12, table.Last(DayOfWeek.Monday).generalTypeCode);
			// A weekday with no rows gives null.
			Assert.Null(table.First(DayOfWeek.Sunday));
		}

		[Fact]
		public void TranscendentStagesFollowTheirGrades()
		{
			TestDatabase.Create();
			// Stage numbers 2, 1 and 3 go in out of order, and the grade lookups below read
			// stageNumberInAct as the grade.
			TestDatabase.Insert("DataTranscendentStage",
				new { generalTypeCode = 32, stageNumberInAct = 2 },
				new { generalTypeCode = 31, stageNumberInAct = 1 },
				new { generalTypeCode = 33, stageNumberInAct = 3 });

			var table = new TranscendentStageTable(1);

			Assert.Equal(2, table.GetByTypeCode(32).stageNumberInAct);
			Assert.Equal(33, table.GetByGrade(3).generalTypeCode);
			Assert.Equal(31, table.PreviousByTypeCode(32).generalTypeCode);
			Assert.Equal(33, table.NextByTypeCode(32).generalTypeCode);
			Assert.Equal(32, table.PreviousByGrade(3).generalTypeCode);
			// Grade 3 is the last, so there is no next.
			Assert.Null(table.NextByGrade(3));
			Assert.Equal(31, table.First.generalTypeCode);
			Assert.Equal(33, table.Last.generalTypeCode);
		}

		[Fact]
		public void RiftWavesLoadInAnyGradeOrderAndAreFoundByGradeAndWave()
		{
			TestDatabase.Create();
			// Waves of grades 2 and 1 are mixed in insert order.
			TestDatabase.Insert("DataRiftStage",
				new { generalTypeCode = 22, grade = 2, waveNumberLv = 12 },
				new { generalTypeCode = 11, grade = 1, waveNumberLv = 1 },
				new { generalTypeCode = 21, grade = 2, waveNumberLv = 11 },
				new { generalTypeCode = 12, grade = 1, waveNumberLv = 2 });

			var table = new RiftStageTable(1);

			Assert.Equal(2, table.Get(22).grade);
			// The second number is a zero-based wave index within a grade, in wave-level order.
			// Grade 2, index 0 is code 21 at level 11, and the wave after it is 22.
			Assert.Equal(21, table.Get(2, 0).generalTypeCode);
			// Wave level is looked up across grades: level 2 is code 12 in grade 1.
			Assert.Equal(12, table.GetByWaveLevel(2).generalTypeCode);
			// Previous(1, 1) steps back from the second wave of grade 1 to code 11.
			Assert.Equal(11, table.Previous(1, 1).generalTypeCode);
			Assert.Equal(22, table.Next(2, 0).generalTypeCode);
			Assert.Equal(new[] { 21, 22 }, table.GetWaves(2).Select(wave => wave.generalTypeCode));
			Assert.Equal(2, table.GetWaveCount(1));
			Assert.Equal(11, table.GetFirstWave(1).generalTypeCode);
			Assert.Equal(22, table.GetLastWave(2).generalTypeCode);
			Assert.Equal(1, table.FirstGrade);
			Assert.Equal(2, table.LastGrade);
			// A grade with no waves gives null.
			Assert.Null(table.GetWaves(3));
		}

		[Fact]
		public void ActRewardsAreFoundByCodeModeAndAct()
		{
			TestDatabase.Create();
			// Stage types are stored as text and are matched without regard to case, as the
			// lower-case normal row shows.
			TestDatabase.Insert("DataActRewardInfo",
				new { actGeneralCode = 1, eStageType = "normal", actNo = 1 },
				new { actGeneralCode = 2, eStageType = "Elite", actNo = 1 },
				new { actGeneralCode = 3, eStageType = "Elite", actNo = 2 });
			TestDatabase.Insert("DataActClearGradeReward", new { actGeneralCode = 7, actNo = 1 }, new { actGeneralCode = 8, actNo = 2 });

			var actRewards = new ActRewardTable(1);
			var clearGradeRewards = new ActClearGradeRewardTable(1);

			Assert.Equal(2, actRewards.GetData(3).actNo);
			// With only a mode, the Normal row of act 1 is returned, and Elite with act 2 picks
			// code 3. Weekly has no rows and gives null.
			Assert.Equal(1, actRewards.GetData(eInGameMode.Normal).actGeneralCode);
			Assert.Equal(3, actRewards.GetData(eInGameMode.Elite, 2).actGeneralCode);
			Assert.Null(actRewards.GetData(eInGameMode.Weekly));
			Assert.Equal(2, clearGradeRewards.GetByTypeCode(8).actNo);
			Assert.Equal(8, clearGradeRewards.GetByAct(2).actGeneralCode);
		}

		[Fact]
		public void StoryTownTutorialAndGuardianRaidRowsAreFound()
		{
			TestDatabase.Create();
			TestDatabase.Insert("DataStoryCutscene", new { generalTypeCode = 5 });
			TestDatabase.Insert("DataTown", new { generalTypeCode = 1, stageType = (int)eInGameMode.Normal }, new { generalTypeCode = 2, stageType = (int)eInGameMode.Weekly });
			// The code 2 row carries questType 2 and is expected not to be found, while the
			// last-row lookup gives code 3.
			TestDatabase.Insert("DataTutorialData", new { generalTypeCode = 1, questType = 1 }, new { generalTypeCode = 2, questType = 2 }, new { generalTypeCode = 3, questType = 1 });
			TestDatabase.Insert("DataGuardianRaid", new { generalTypeCode = 9 });

			Assert.NotNull(new StoryCutSceneTable(1).GetDataStoryCutScene(5));
			var towns = new TownTable(1);
			// Towns are found by the mode stored in stageType as well as by code.
			Assert.Equal(2, towns.Get(eInGameMode.Weekly).generalTypeCode);
			Assert.Equal((int)eInGameMode.Normal, towns.Get(1).stageType);
			var tutorials = new TutorialDataTable(1);
			Assert.Null(tutorials.GetDataTutorialData(2));
			Assert.Equal(3, tutorials.GetDataTutorialDataByLast().generalTypeCode);
			Assert.NotNull(new GuardianRaidTable(1).Get(9));
		}
	}
}
