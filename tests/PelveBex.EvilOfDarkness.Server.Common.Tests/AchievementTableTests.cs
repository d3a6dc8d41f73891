/*
 * Checks AchievementTable and MissionTable against rows written into a freshly created test
 * database. Each test recreates the database, inserts rows, builds the table at version 1, then
 * looks rows up by code, index, group and period.
 */
using System.Linq;
using Xunit;

namespace PelveBex.EvilOfDarkness.Server.Configuration.Tests
{
	public class AchievementTableTests
	{
		/// <summary>
		/// Every inserted row has missionType 1, subMissionType 2 and clearType 3, and the
		/// assertions read those back as the high, mid and low groups.
		/// </summary>
		private static readonly eAchievementGroupHigh High = (eAchievementGroupHigh)1;
		private static readonly eAchievementGroupMid Mid = (eAchievementGroupMid)2;

		[Fact]
		public void AchievementGroupsAreToldApartByTypeAndSortedByCode()
		{
			TestDatabase.Create();
			// Codes 12 and 11 form one Normal group, and code 21 has the same three numbers as an
			// Event row, so a group is told apart by achievement type too.
			TestDatabase.Insert("DataAchievement",
				new { generalTypeCode = 12, achievementType = "Normal", missionType = 1, subMissionType = 2, clearType = 3 },
				new { generalTypeCode = 11, achievementType = "Normal", missionType = 1, subMissionType = 2, clearType = 3 },
				new { generalTypeCode = 21, achievementType = "Event", missionType = 1, subMissionType = 2, clearType = 3 });

			var table = new AchievementTable(1);
			var normal = eAchievementType.Normal;

			Assert.True(table.Exist(normal, High, Mid, 3));
			Assert.False(table.Exist(normal, High, Mid, 4));
			Assert.Equal("Event", table.Get(21).achievementType);
			// The group is expected in code order, so index 1 is code 12 even though 12 was
			// inserted first.
			Assert.Equal(12, table.Get(normal, High, Mid, 3, 1).generalTypeCode);
			Assert.Equal(new[] { 11, 12 }, table.GetByGroup(normal, High, Mid, 3).Select(data => data.generalTypeCode).OrderBy(code => code));
			Assert.Equal(11, table.GetFirstGradeDataByGroup(normal, High, Mid, 3).generalTypeCode);
			Assert.Equal(12, table.GetLastGradeDataByGroup(normal, High, Mid, 3).generalTypeCode);
			Assert.Equal(1, table.GetCountByGroup(eAchievementType.Event, High, Mid, 3));
			// One Normal group and one Event group make two groups.
			Assert.Equal(2, table.GroupCount);
			// Group index 1 is expected to be the Event group, the second of the two.
			Assert.True(table.GetGroupType(1, out var type, out var high, out var mid, out int low));
			Assert.Equal((eAchievementType.Event, High, Mid, 3), (type, high, mid, low));
			// Index 2 is past the last group, so the lookup fails.
			Assert.False(table.GetGroupType(2, out type, out high, out mid, out low));
		}

		[Fact]
		public void MissionsAreFoundByCodeIndexGroupAndPeriod()
		{
			TestDatabase.Create();
			TestDatabase.Insert("DataMission",
				new { generalTypeCode = 1, periodType = "daily", missionType = 1, subMissionType = 2, clearType = 3 },
				new { generalTypeCode = 2, periodType = "Weekly", missionType = 1, subMissionType = 2, clearType = 3 },
				new { generalTypeCode = 3, periodType = "Daily", missionType = 4, subMissionType = 5, clearType = 6 });

			var table = new MissionTable(1);

			Assert.Equal("Weekly", table.Get(2).periodType);
			// Index 1 follows insertion order and lands on code 2.
			Assert.Equal(2, table.GetByIndex(1).generalTypeCode);
			Assert.Equal(new[] { 1, 2 }, table.GetByGroup((eMissionGroupHigh)1, (eMissionGroupMid)2, (eMissionGroupLow)3).Select(mission => mission.generalTypeCode).OrderBy(code => code));
			// Row 1's lowercase "daily" is expected to count as Daily, so the period names are
			// matched without regard to case.
			Assert.Equal(new[] { 1, 3 }, table.GetByPeriodType(eMissionPeriodType.Daily).Select(mission => mission.generalTypeCode).OrderBy(code => code));
			Assert.Equal(1, table.GetCountByPeriodType(eMissionPeriodType.Weekly));
			Assert.True(table.GetGroupType(1, out var high, out var mid, out var low));
			// Group index 1 is code 3's (4, 5, 6), after the (1, 2, 3) group shared by codes 1 and
			// 2.
			Assert.Equal(((eMissionGroupHigh)4, (eMissionGroupMid)5, (eMissionGroupLow)6), (high, mid, low));
			Assert.Equal(3, table.Datas.Length);
			Assert.Equal(3, table.Count);
			Assert.Equal(2, table.GroupCount);
		}
	}
}
