/*
 * Checks the quest, attendance, coupon and ban-word tables built from test-database rows,
 * asserting found rows, null for absent keys, and how text values are matched. Several assertions
 * show text compared without regard to letter case, and one shows stored text being trimmed.
 */
using System.Linq;
using PelveBex.EvilOfDarkness.Database.Configuration;
using Xunit;

namespace PelveBex.EvilOfDarkness.Server.Configuration.Tests
{
	public class QuestAndEventTableTests
	{
		[Fact]
		public void QuestGroupsAndTitlesAreFound()
		{
			TestDatabase.Create();
			// Both quest rows share group 1. First and Last below are expected to be codes 11 and
			// 12, the lowest and highest.
			TestDatabase.Insert("DataQuestData", new { questGroupId = 1, generalTypeCode = 11 }, new { questGroupId = 1, generalTypeCode = 12 });
			TestDatabase.Insert("DataQuestTitleInfo", new { generalTypeCode = 2 });

			var quest = new QuestDataTable(1).Get(1);

			Assert.Equal(12, quest.Get(12).generalTypeCode);
			Assert.Equal(11, quest.First.generalTypeCode);
			Assert.Equal(12, quest.Last.generalTypeCode);
			Assert.Null(new QuestDataTable(1).Get(2));
			Assert.NotNull(new QuestTitleTable(1).Get(2));
		}

		[Fact]
		public void AttendanceAndCouponRewardsAreFound()
		{
			TestDatabase.Create();
			// Types spelled normal and Normal both land in the Normal group, so two rows are
			// expected there.
			TestDatabase.Insert("DataAttendanceReward", new { attendanceType = "normal", attendanceNum = 1 }, new { attendanceType = "Normal", attendanceNum = 2 });
			TestDatabase.Insert("DataEventCouponReward", new { couponRewardGroup = 3, itemGtc = 30 }, new { couponRewardGroup = 3, itemGtc = 31 });

			var attendance = new AttendanceRewardTable(1);

			// Upper-case EVENT still parses to the Event type.
			Assert.Equal(eAttendanceType.Event, attendance.ParseAttendanceType("EVENT"));
			Assert.Equal(2, attendance.GetDataAttendanceRewards(eAttendanceType.Normal).Length);
			Assert.Null(attendance.GetDataAttendanceRewards(eAttendanceType.Event));
			Assert.Equal(2, attendance.GetDataAttendanceReward(eAttendanceType.Normal, 2).attendanceNum);
			var attendanceReward = new AttendanceReward();
			attendanceReward.AddDataAttendanceReward(new DataAttendanceReward { attendanceNum = 1 });
			// After Clear, GetAllDataAttendanceRewards gives null rather than an empty collection.
			attendanceReward.Clear();
			Assert.Null(attendanceReward.GetAllDataAttendanceRewards());
			Assert.Equal(new[] { 30, 31 }, new EventCouponRewardTable(1).GetDataEventCouponRewards(3).Select(reward => reward.itemGtc).OrderBy(code => code));
			Assert.Null(new EventCouponRewardTable(1).GetDataEventCouponRewards(4));
			Assert.True(new AttendanceEventTable(1).IsSameVersion(1));
			Assert.True(new AttendanceEventGroupTable(1).IsSameVersion(1));
		}

		[Fact]
		public void BannedTextsAreFoundInASentence()
		{
			TestDatabase.Create();
			// The first word is stored with surrounding spaces and mixed case. Get("BADWORD") is
			// expected to find it, so stored words are compared trimmed and without regard to
			// case.
			TestDatabase.Insert("DataBanFilterText",
				new { generalTypeCode = 1, text = " BadWord ", adjustName = true, adjustChat = false },
				new { generalTypeCode = 2, text = "curse", adjustName = false, adjustChat = true });

			var table = new BanFilterTextTable(1);

			Assert.Equal(2, table.Get(2).generalTypeCode);
			Assert.Equal(1, table.Get("BADWORD").generalTypeCode);
			// Exist sets each flag from the matching row's settings. The word badword is marked
			// for names only, so a sentence containing it sets existToName and leaves existToChat
			// false.
			table.Exist("You badword!", out bool existToName, out bool existToChat);
			Assert.True(existToName);
			Assert.False(existToChat);
			table.Exist("a CURSE here", out existToName, out existToChat);
			Assert.True(existToChat);
			// Two different words in one sentence set both flags, each from its own row.
			table.Exist("curse that badword", out existToName, out existToChat);
			Assert.True(existToName && existToChat);
			table.Exist("clean", out existToName, out existToChat);
			Assert.False(existToName || existToChat);
		}
	}
}
