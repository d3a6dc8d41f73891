/*
 * Checks the character, skill, monster, servant and avatar tables against rows inserted into a
 * freshly created test database. Each test builds its tables at version 1 and asserts lookups by
 * code, level, class, grade and index, including which absent keys give null and which give empty
 * results.
 */
using System.Linq;
using TableEnum;
using Xunit;

namespace PelveBex.EvilOfDarkness.Server.Configuration.Tests
{
	public class CharacterTableTests
	{
		[Fact]
		public void CharactersAndPlayerLevelsAreFound()
		{
			TestDatabase.Create();
			TestDatabase.Insert("DataCharacter", new { generalTypeCode = 1 });
			// Code 10 has levels 1 and 2, so its per-code dictionary holds two entries keyed by
			// level; class 2 has a single row.
			TestDatabase.Insert("DataPlayerBaseStatus",
				new { generalTypeCode = 10, classType = 1, level = 1 },
				new { generalTypeCode = 10, classType = 1, level = 2 },
				new { generalTypeCode = 20, classType = 2, level = 1 });
			// Levels are inserted as 2, 1, 3, yet FirstLevel and LastLevel are expected to be 1
			// and 3, so the table is ordered by level.
			TestDatabase.Insert("DataPlayerLevelExperience", new { level = 2 }, new { level = 1 }, new { level = 3 });

			var statuses = new PlayerBaseStatusTable(1);
			var experiences = new PlayerLevelExperienceTable(1);

			Assert.NotNull(new CharacterTable(1).GetDataCharacter(1));
			Assert.Equal(new[] { 1, 2 }, statuses.GetDataPlayerBaseStatusByGTCDic(10).Keys.OrderBy(level => level));
			// An unknown code is expected to give null, not an empty dictionary.
			Assert.Null(statuses.GetDataPlayerBaseStatusByGTCDic(30));
			Assert.Equal(10, statuses.GetDataPlayerBaseStatusByGTC(10, 2).generalTypeCode);
			Assert.Single(statuses.GetDataPlayerBaseStatusByClassTypeDic(2));
			Assert.Equal(20, statuses.GetDataPlayerBaseStatusByClassType(2, 1).generalTypeCode);
			Assert.Equal(2, experiences.Get(2).level);
			Assert.Equal(1, experiences.FirstLevel.level);
			Assert.Equal(3, experiences.LastLevel.level);
		}

		[Fact]
		public void SkillLevelupsOfProjectileDivisionOneAreSummedOverLevels()
		{
			TestDatabase.Create();
			// Skill 7 has levels 2, 1 and 3 in projectile division 1 and level 4 in division 2;
			// the lookups below reach only the division 1 rows.
			TestDatabase.Insert("DataSkillLevelup",
				new { skillCode = 7, skillLevel = 2, needSkillPoint = 20, projectileDivisionIndex = 1 },
				new { skillCode = 7, skillLevel = 1, needSkillPoint = 10, projectileDivisionIndex = 1 },
				new { skillCode = 7, skillLevel = 3, needSkillPoint = 30, projectileDivisionIndex = 1 },
				new { skillCode = 7, skillLevel = 4, needSkillPoint = 40, projectileDivisionIndex = 2 });

			var table = new SkillLevelupTable(1);

			// After ordering by level (1, 2, 3), index 1 is level 2.
			Assert.Equal(2, table.GetByIndex(7, 1).skillLevel);
			Assert.Equal(30, table.GetByLevel(7, 3).needSkillPoint);
			// Level 4 belongs to division 2 and is expected to give null.
			Assert.Null(table.GetByLevel(7, 4));
			Assert.Equal(1, table.GetFirst(7, 0).skillLevel);
			Assert.Equal(3, table.GetLast(7, 0).skillLevel);
			// From level 2 through level 3 inclusive: 20 + 30 = 50.
			Assert.Equal(50, table.GetNeesPoint(7, 2, 3));
			// A start level above the end level is expected to give -1.
			Assert.Equal(-1, table.GetNeesPoint(7, 3, 2));
			// End level 4 is outside division 1, so the result is -1.
			Assert.Equal(-1, table.GetNeesPoint(7, 3, 4));
			// An unknown skill code is expected to give -1 as well.
			Assert.Equal(-1, table.GetNeesPoint(8, 1, 1));
		}

		[Fact]
		public void SkillsAreFoundByCodeAndClass()
		{
			TestDatabase.Create();
			TestDatabase.Insert("DataPassiveSkill", new { skillCode = 1 });
			// The "all" row is expected to apply to Archon along with the Archon row, while the
			// Berserker row is left out.
			TestDatabase.Insert("DataSkillType", new { skillCode = 2, requiredClass = "all" }, new { skillCode = 3, requiredClass = "Archon" }, new { skillCode = 4, requiredClass = "Berserker" });
			TestDatabase.Insert("DataSuccessionSkill", new { generalTypeCode = 5 }, new { generalTypeCode = 6 });

			var skillTypes = new SkillTypeTable(1);
			var successionSkills = new SuccessionSkillTable(1);

			Assert.NotNull(new PassiveSkillTable(1).GetDataPassiveSkill(1));
			Assert.Equal("Archon", skillTypes.Get(3).requiredClass);
			Assert.Equal(new[] { 2, 3 }, skillTypes.Get(eCharacterClass.Archon).Select(skill => skill.skillCode).OrderBy(code => code));
			Assert.Equal(2, successionSkills.GetAll().Length);
			Assert.NotNull(successionSkills.Get(6));
		}

		[Fact]
		public void MonstersAreFound()
		{
			TestDatabase.Create();
			TestDatabase.Insert("DataMonster", new { generalTypeCode = 1 });
			TestDatabase.Insert("DataMonsterSpawn", new { generalTypeCode = 2 });
			TestDatabase.Insert("DataMonsterStandardStatus", new { level = 3 });

			Assert.NotNull(new MonsterTable(1).GetDataMonster(1));
			Assert.NotNull(new MonsterSpawnTable(1).GetDataMonsterSpawn(2));
			Assert.NotNull(new MonsterStandardStatusTable(1).Get(3));
			// Only level 3 exists, so level 4 is expected to give null.
			Assert.Null(new MonsterStandardStatusTable(1).Get(4));
		}

		[Fact]
		public void ServantsAreFoundByCodePieceGradeAndLevel()
		{
			TestDatabase.Create();
			// Servant grades are stored as names, while the achievement row below stores the grade
			// as its integer value.
			TestDatabase.Insert("DataServant",
				new { generalTypeCode = 1, pieceTypeCode = 11, summonGrade = "Rare" },
				new { generalTypeCode = 2, pieceTypeCode = 12, summonGrade = "Epic" });
			TestDatabase.Insert("DataServantAchievement", new { generalTypeCode = 3, summonGrade = (int)eSummonGrade.Epic });
			TestDatabase.Insert("DataServantLevelExperience", new { level = 2 }, new { level = 1 });
			TestDatabase.Insert("DataServantLevelUpStatus", new { generalTypeCode = 4 });

			var servants = new ServantTable(1);
			var achievements = new ServantAchivementTable(1);
			var levels = new ServantLevelExperienceTable(1);

			Assert.Equal(11, servants.Get(1).pieceTypeCode);
			Assert.Equal(2, servants.GetByPiece(12).generalTypeCode);
			Assert.Equal(new[] { 2 }, servants.GetByGrade(eSummonGrade.Epic).Select(servant => servant.generalTypeCode));
			// A grade with no servants is expected to give an empty sequence, not null.
			Assert.Empty(servants.GetByGrade(eSummonGrade.Legend));
			Assert.NotNull(achievements.Get(3));
			Assert.Equal(3, achievements.GetByGrade(eSummonGrade.Epic).generalTypeCode);
			Assert.Equal(2, levels.GetData(2).level);
			Assert.Equal(2, levels.Count);
			// Levels are inserted as 2, 1 and are expected back in level order.
			Assert.Equal(1, levels.FirstLevel.level);
			Assert.Equal(2, levels.LastLevel.level);
			Assert.NotNull(new ServantLevelupStatusTable(1).GetDataServantLevelUPStatus(4));
		}

		[Fact]
		public void AvatarsAndBombbitsAreFound()
		{
			TestDatabase.Create();
			TestDatabase.Insert("DataAvatar", new { avatarIndex = 1 });
			TestDatabase.Insert("DataAvatarSet", new { avatarSetIndex = 2 });
			// Enchant type 3 has levels 1 and 2 only, so level 3 is expected to give null.
			TestDatabase.Insert("DataAvatarEnchantType", new { avatarEnchantType = 3, currentEnchantLevel = 1 }, new { avatarEnchantType = 3, currentEnchantLevel = 2 });
			TestDatabase.Insert("DataAvatarUpgrade", new { avatarUpgradeGroupId = 4, avatarEnchantType = 3 });
			TestDatabase.Insert("DataBombbit", new { generalTypeCode = 5 });

			var enchantTypes = new AvatarEnchantTypeTable(1);

			Assert.NotNull(new AvatarTable(1).GetDataAvatar(1));
			Assert.NotNull(new AvatarSetTable(1).GetDataAvatarSet(2));
			Assert.Equal(2, enchantTypes.Get(3, 2).currentEnchantLevel);
			Assert.Null(enchantTypes.Get(3, 3));
			Assert.Equal(4, new AvatarUpgradeTable(1).Get(4, 3).avatarUpgradeGroupId);
			// Upgrade group 4 exists only with enchant type 3, so enchant type 4 is expected to
			// give null.
			Assert.Null(new AvatarUpgradeTable(1).Get(4, 4));
			Assert.NotNull(new BombbitTable(1).GetDataBombbit(5));
		}
	}
}
