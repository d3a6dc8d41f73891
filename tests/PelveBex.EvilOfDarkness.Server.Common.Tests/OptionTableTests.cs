/*
 * Checks the option and guardian-stone lookup tables against rows written into the test database.
 * Each test calls TestDatabase.Create, inserts only the columns a lookup needs, builds the tables
 * with argument 1, then asserts what lookups return for present and absent keys. Several rows go
 * in out of key order. The first, last and band assertions therefore show that those lookups
 * follow key order, not insertion order.
 */
using System.Linq;
using Xunit;

namespace PelveBex.EvilOfDarkness.Server.Configuration.Tests
{
	public class OptionTableTests
	{
		[Fact]
		public void OptionsAreFoundByKeyAndGroup()
		{
			TestDatabase.Create();
			// The attribute id is above the int range, so the lookup has to hold and compare it as
			// a long.
			TestDatabase.Insert("DataOptionAttribute", new { optionAttributeId = 5000000000L });
			TestDatabase.Insert("DataOptionBase", new { optionCode = 2 });
			TestDatabase.Insert("DataOptionParameter", new { optionDivision = 3 });
			TestDatabase.Insert("DataRandomOptionChange", new { optionRandomGroupId = 4 });
			// Two attribute rows share group 1, so the group dictionary is expected to hold both,
			// keyed by attribute id.
			TestDatabase.Insert("DataOptionGroup", new { optionGroupId = 1, optionAttributeId = 11 }, new { optionGroupId = 1, optionAttributeId = 12 });

			var groups = new OptionGroupTable(1);

			Assert.NotNull(new OptionAttributeTable(1).GetDataOptionAttribute(5000000000L));
			Assert.NotNull(new OptionBaseTable(1).GetDataOptionBase(2));
			Assert.NotNull(new OptionParameterTable(1).Get(3));
			Assert.NotNull(new RandomOptionChangeTable(1).GetDataRandomOptionChange(4));
			Assert.Equal(new long[] { 11, 12 }, groups.GetDataOptionGroupDic(1).Keys.OrderBy(key => key));
			// A group with no rows gives null rather than an empty dictionary, and a missing
			// attribute inside an existing group also gives null.
			Assert.Null(groups.GetDataOptionGroupDic(2));
			Assert.Equal(12, groups.GetDataOptionGroup(1, 12).optionAttributeId);
			Assert.Null(groups.GetDataOptionGroup(1, 13));
		}

		[Fact]
		public void RandomAndFixedOptionsAreFoundByGroupAndDivision()
		{
			TestDatabase.Create();
			TestDatabase.Insert("DataOptionItemRandom", new { optionRandomGroupId = 1, optionDivision = 1 }, new { optionRandomGroupId = 1, optionDivision = 2 });
			TestDatabase.Insert("DataFixedOptionGroup", new { fixedOptionGroupId = 1, optionDivision = 1 }, new { fixedOptionGroupId = 1, optionDivision = 2 });

			var randoms = new OptionItemRandomTable(1);
			var fixedOptions = new FixedOptionGroupTable(1);

			Assert.Equal(2, randoms.GetDataOptionItemRandoms(1).Length);
			Assert.Null(randoms.GetDataOptionItemRandoms(2));
			Assert.Equal(2, randoms.GetDataOptionItemRandom(1, 2).optionDivision);
			Assert.Equal(2, fixedOptions.GetDataFixedOptionGroups(1).Length);
			Assert.Null(fixedOptions.GetDataFixedOptionGroups(2));
			Assert.Equal(1, fixedOptions.GetDataFixedOptionGroup(1, 1).optionDivision);
		}

		[Fact]
		public void GuardianStoneRowsAreFoundByTheirKeys()
		{
			TestDatabase.Create();
			TestDatabase.Insert("DataImmuneOptionGroup", new { immuneOptionGroup = 1 });
			TestDatabase.Insert("DataGuardianStoneImmuneOptGroup", new { immuneOptionGroup = 2 });
			TestDatabase.Insert("DataGuardianStoneRemoveOptionGroup", new { removeOptionGroup = 3 });
			TestDatabase.Insert("DataGuardianStone", new { index = 4 });
			TestDatabase.Insert("DataNeedsGStoneGroup", new { alchemyGStoneGroupId = 5, gStoneTypeCode = 50 });
			// Levels go in as 2 then 1. FirstLevel and LastLevel below are expected to be 1 and 2,
			// so they follow level order.
			TestDatabase.Insert("DataCharacterGuardianLevel", new { guardianlevel = 2 }, new { guardianlevel = 1 });

			var levels = new CharacterGuardianLevelTable(1);

			Assert.Equal(1, new ImmuneOptionGroupTable(1).GetDataImmuneOptionGroup(1).immuneOptionGroup);
			Assert.NotNull(new GuardianStoneImmuneOptGroupTable(1).Get(2));
			Assert.NotNull(new GuardianStoneRemoveOptionGroupTable(1).GetDataGuardianStoneRemoveOptionGroup(3));
			Assert.NotNull(new GuardianStoneTable(1).GetDataGuardianStone(4));
			// The table was built with 1, and asking about version 1 is expected to report the
			// same version.
			Assert.True(new NeedsGuardianStoneGroupTable(1).IsSameVersion(1));
			Assert.Equal(2, levels.Get(2).guardianlevel);
			Assert.Equal(1, levels.FirstLevel.guardianlevel);
			Assert.Equal(2, levels.LastLevel.guardianlevel);
		}

		[Fact]
		public void GuardianStoneUpgradeIsFoundByStepGapBand()
		{
			TestDatabase.Create();
			// Band 3 to 5 is inserted before band 1 to 2, so the band search cannot rely on
			// insertion order.
			TestDatabase.Insert("DataGdStoneUpgrade",
				new { generalTypeCode = 2, differenceStepMin = 3, differenceStepMax = 5 },
				new { generalTypeCode = 1, differenceStepMin = 1, differenceStepMax = 2 });

			var table = new GdStoneUpgradeTable(1);

			Assert.Equal(3, table.Get(2).differenceStepMin);
			// Gap 2 lies inside band 1 to 2 and gap 4 inside band 3 to 5. Gap 9 is above every
			// band and still gives code 2, the top band. Gap 0 is below every band and gives null.
			Assert.Equal(1, table.GetDataByStepGap(2).generalTypeCode);
			Assert.Equal(2, table.GetDataByStepGap(4).generalTypeCode);
			Assert.Equal(2, table.GetDataByStepGap(9).generalTypeCode);
			Assert.Null(table.GetDataByStepGap(0));
		}
	}
}
