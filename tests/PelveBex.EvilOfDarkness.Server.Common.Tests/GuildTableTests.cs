/*
 * Checks guild level, war ranking, war reward and skill tables against freshly inserted rows,
 * covering level ordering, reward-type matching and lookups by enchant step.
 */
using Xunit;

namespace PelveBex.EvilOfDarkness.Server.Configuration.Tests
{
	public class GuildTableTests
	{
		[Fact]
		public void GuildLevelsAndWarRowsAreFound()
		{
			TestDatabase.Create();
			TestDatabase.Insert("DataGuildLevelExperience", new { level = 2 }, new { level = 1 });
			// "Championship" is capitalized while the enum member is lowercase, so the reward type
			// is expected to match without regard to case.
			TestDatabase.Insert("DataGuildWarRanking", new { rewardType = "Championship", rankGrade = 1 }, new { rewardType = "contribute", rankGrade = 1 });
			TestDatabase.Insert("DataGuildWarReward", new { rewardGeneralCode = 3 });

			var levels = new GuildLevelExperienceTable(1);
			var rankings = new GuildWarRankingTable(1);

			Assert.Equal(2, levels.Get(2).level);
			Assert.Equal(1, levels.FirstLevel.level);
			Assert.Equal(2, levels.LastLevel.level);
			Assert.Equal("Championship", rankings.GetDataGuildWarRanking(eGuildRewardType.championship, 1).rewardType);
			Assert.Equal("contribute", rankings.GetDataGuildWarRanking(eGuildRewardType.contribute, 1).rewardType);
			// No contribute row has rank grade 2, so the result is expected to be null.
			Assert.Null(rankings.GetDataGuildWarRanking(eGuildRewardType.contribute, 2));
			Assert.NotNull(new GuildWarRewardTable(1).GetDataGuildWarReward(3));
		}

		[Fact]
		public void GuildSkillsFollowSkillEnchant()
		{
			TestDatabase.Create();
			// Option 5 has enchant steps 2, 1, 3 inserted out of order, and option 6 has one step.
			TestDatabase.Insert("DataGuildSkill",
				new { optionCode = 5, skillEnchant = 2 },
				new { optionCode = 5, skillEnchant = 1 },
				new { optionCode = 5, skillEnchant = 3 },
				new { optionCode = 6, skillEnchant = 1 });

			var table = new GuildSkillTable(1);

			Assert.Equal(2, table.Get(5, 2).skillEnchant);
			Assert.Equal(6, table.GetByIndex(1, 1).optionCode);
			// Steps are expected in order, so the first and last steps of option 5 are 1 and 3.
			Assert.Equal(1, table.GetFirst(5).skillEnchant);
			Assert.Equal(3, table.GetLast(5).skillEnchant);
			// Two distinct option codes give a count of 2.
			Assert.Equal(2, table.Count);
		}
	}
}
