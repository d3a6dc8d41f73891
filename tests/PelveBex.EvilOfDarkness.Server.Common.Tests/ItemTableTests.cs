/*
 * Checks the item, crafting, consumable, alchemy and reward tables against rows inserted into a
 * freshly created test database, except AddReward, which is filled directly through Add.
 * Assertions cover lookups by key, ordering by level or point, case-insensitive enum names,
 * wildcard values in alchemy rows, and class-filtered reward rows, including where a missing key
 * gives null, empty or zero.
 */
using System.Linq;
using PelveBex.EvilOfDarkness.Database.Configuration;
using TableEnum;
using Xunit;

namespace PelveBex.EvilOfDarkness.Server.Configuration.Tests
{
	public class ItemTableTests
	{
		[Fact]
		public void ItemRowsAreFoundByTheirKeys()
		{
			TestDatabase.Create();
			// The lowercase "weapon" is expected to match eEquipType.Weapon when looked up by
			// equip type.
			TestDatabase.Insert("DataItem", new { generalTypeCode = 1, equipType = "weapon" }, new { generalTypeCode = 2, equipType = "Armor" });
			TestDatabase.Insert("DataItemCombine", new { combineGroupId = 3 });
			// The decompose row is reachable both by its own code 4 and by its item code 40.
			TestDatabase.Insert("DataItemDecompose", new { generalTypeCode = 4, itemTypeCode = 40 });
			TestDatabase.Insert("DataItemFusion", new { generalTypeCode = 5, fusionGroupId = 9 }, new { generalTypeCode = 6, fusionGroupId = 9 });
			TestDatabase.Insert("DataItemSet", new { generalTypeCode = 7 });
			TestDatabase.Insert("DataItemTrans", new { transGroupId = 8 });

			var items = new ItemTable(1);
			var decomposes = new ItemDecomposeTable(1);
			var fusions = new ItemFusionTable(1);

			Assert.Equal("Armor", items.Get(2).equipType);
			Assert.Equal(1, items.Get(eEquipType.Weapon).generalTypeCode);
			Assert.NotNull(new ItemCombineTable(1).GetDataItemCombine(3));
			Assert.Equal(40, decomposes.GetDataItemDecompose(4).itemTypeCode);
			Assert.Equal(4, decomposes.GetDataItemDecomposeByItemCode(40).generalTypeCode);
			Assert.Equal(new[] { 5, 6 }, fusions.Gets(9).Select(fusion => fusion.generalTypeCode).OrderBy(code => code));
			// An unknown fusion group is expected to give an empty sequence, whereas an unknown
			// craft material group below gives null.
			Assert.Empty(fusions.Gets(10));
			Assert.Equal(9, fusions.Get(6).fusionGroupId);
			Assert.NotNull(new ItemSetTable(1).GetDataItemSet(7));
			Assert.Equal(8, new ItemTransTable(1).GetDataItemTrans(8).transGroupId);
		}

		[Fact]
		public void LevelledItemRowsKeepTheirOrder()
		{
			TestDatabase.Create();
			// Upgrade levels and extend grades are inserted out of order, and First and Last are
			// expected to follow the sorted values.
			TestDatabase.Insert("DataItemUpgrade", new { itemUpgradeLevel = 2 }, new { itemUpgradeLevel = 1 }, new { itemUpgradeLevel = 3 });
			TestDatabase.Insert("DataInvenExtend", new { extendGrade = 5 }, new { extendGrade = 4 });

			var upgrades = new ItemUpgradeTable(1);
			var extends = new InvenExtendTable(1);

			Assert.Equal(2, upgrades.GetDataItemUpgrade(2).itemUpgradeLevel);
			Assert.Equal(1, upgrades.FirstLevel.itemUpgradeLevel);
			Assert.Equal(3, upgrades.LastLevel.itemUpgradeLevel);
			Assert.Equal(5, extends.Get(5).extendGrade);
			Assert.Equal(4, extends.First.extendGrade);
			Assert.Equal(5, extends.Last.extendGrade);
			Assert.Equal(2, extends.Count);
		}

		[Fact]
		public void NoxEnchantsFollowTheirPointsPerEquipTypeAndGrade()
		{
			TestDatabase.Create();
			// Weapon/Rare has points 2, 1, 3, which order to 1, 2, 3; one Weapon/Epic row and one
			// None/Rare row sit in other groups.
			TestDatabase.Insert("DataItemNoxEnchant",
				new { equipType = "Weapon", grade = "Rare", valueFlag = 2 },
				new { equipType = "Weapon", grade = "Rare", valueFlag = 1 },
				new { equipType = "Weapon", grade = "Rare", valueFlag = 3 },
				new { equipType = "Weapon", grade = "Epic", valueFlag = 1 },
				new { equipType = "None", grade = "Rare", valueFlag = 1 });

			var table = new ItemNoxEnchantTable(1);
			var weapon = eEquipType.Weapon;

			Assert.Equal(2, table.GetByEnchantPoint(weapon, eItemGrade.Rare, 2).valueFlag);
			// Index 1 in the ordered list 1, 2, 3 is point 2.
			Assert.Equal(2, table.GetIndex(weapon, eItemGrade.Rare, 1).valueFlag);
			Assert.Equal(1, table.GetPrevious(weapon, eItemGrade.Rare, 2).valueFlag);
			// Point 1 is the first, so there is no previous row.
			Assert.Null(table.GetPrevious(weapon, eItemGrade.Rare, 1));
			Assert.Equal(3, table.GetNext(weapon, eItemGrade.Rare, 2).valueFlag);
			// Point 3 is the last, so there is no next row.
			Assert.Null(table.GetNext(weapon, eItemGrade.Rare, 3));
			// Point 0 lies below every row, so the next row is expected to be the first, point 1.
			Assert.Equal(1, table.GetNext(weapon, eItemGrade.Rare, 0).valueFlag);
			Assert.Equal(1, table.GetFirst(weapon, eItemGrade.Rare).valueFlag);
			Assert.Equal(3, table.GetLast(weapon, eItemGrade.Rare).valueFlag);
			Assert.Equal(3, table.GetCount(weapon, eItemGrade.Rare));
			Assert.Equal(1, table.GetCount(weapon, eItemGrade.Epic));
			// The None/Rare row exists, yet its count is expected to be 0.
			Assert.Equal(0, table.GetCount(eEquipType.None, eItemGrade.Rare));
		}

		[Fact]
		public void CraftingAndConsumablesAreFoundByGroupAndMode()
		{
			TestDatabase.Create();
			TestDatabase.Insert("DataCraftMaterial",
				new { craftMaterialGroupId = 1, materialItemId = 10, materialItemCount = 2 },
				new { craftMaterialGroupId = 1, materialItemId = 11, materialItemCount = 3 });
			TestDatabase.Insert("DataCraftItem", new { craftId = 2 });
			TestDatabase.Insert("DataConsumeItem", new { resultItemId = 3 });
			TestDatabase.Insert("DataConsumeMap",
				new { stageTypeAbleGroupId = 4, stageTypeAbleGroup = "Normal", consumeCountLimit = 5 },
				new { stageTypeAbleGroupId = 4, stageTypeAbleGroup = "Weekly", consumeCountLimit = 1 });

			var materials = new CraftMaterialTable(1);
			var consumeMaps = new ConsumeMapTable(1);

			Assert.Equal(new[] { 10, 11 }, materials.Get(1).Select(material => material.materialItemId));
			// Material counts in group 1 add up to 2 + 3 = 5.
			Assert.Equal(5, materials.TotalMaterialCount(1));
			Assert.Null(materials.Get(2));
			// An absent group is expected to give null rows and a total of 0.
			Assert.Equal(0, materials.TotalMaterialCount(2));
			Assert.NotNull(new CraftItemTable(1).Get(2));
			Assert.NotNull(new ConsumeItemTable(1).Get(3));
			// Group 4 lists the Normal and Weekly modes, so Weekly is usable and Elite is not.
			Assert.True(consumeMaps.Useable(4, eInGameMode.Weekly));
			Assert.False(consumeMaps.Useable(4, eInGameMode.Elite));
			Assert.Equal(5, consumeMaps.ConsumeCountLimit(4, eInGameMode.Normal));
			// An absent group is expected to give a limit of 0.
			Assert.Equal(0, consumeMaps.ConsumeCountLimit(5, eInGameMode.Normal));
		}

		[Fact]
		public void AlchemyDataIsFilteredByEachCondition()
		{
			TestDatabase.Create();
			// Row 2 leaves its type, division, equip type and grade as NONE or 0, and the
			// assertions treat those as matching any requested value. Row 3's "Unknown" alchemy
			// type matches no request.
			TestDatabase.Insert("DataAlchemyData",
				new { alchemyId = 1, alchemyType = "Conversion", itemDivision = 7, equipType = "Weapon", itemSetType = "NONE", noxItem = false, grade = "Rare", possibleConversionType = "Conversion, Synthesis" },
				new { alchemyId = 2, alchemyType = "NONE", itemDivision = 0, equipType = "NONE", itemSetType = "SetA", noxItem = true, grade = "NONE", possibleConversionType = "" },
				new { alchemyId = 3, alchemyType = "Unknown", itemDivision = 0, equipType = "NONE", itemSetType = "NONE", noxItem = false, grade = "NONE", possibleConversionType = "" });

			var table = new AlchemyDataTable(1);

			Assert.Equal(7, table.Get(1).itemDivision);
			Assert.Equal(new[] { 1 }, table.GetDatas(eAlchemyType.Conversion, 7, eEquipType.Weapon, eSetItemType.NONE, false, eItemGrade.Rare).Select(data => data.alchemyId));
			// With only the alchemy type given, no row is expected to match.
			Assert.Empty(table.GetDatas(eAlchemyType.Extraction));
			Assert.Empty(table.GetDatas(eAlchemyType.Conversion, 8));
			Assert.Empty(table.GetDatas(eAlchemyType.Conversion, 7, eEquipType.Armor));
			Assert.Empty(table.GetDatas(eAlchemyType.Conversion, 7, eEquipType.Weapon, eSetItemType.SetB));
			Assert.Empty(table.GetDatas(eAlchemyType.Conversion, 7, eEquipType.Weapon, eSetItemType.NONE, false, eItemGrade.Epic));
			// Row 2 matches Extraction, division 5, Armor and Epic through its wildcards, and its
			// SetA and nox flag match exactly.
			Assert.Equal(new[] { 2 }, table.GetDatas(eAlchemyType.Extraction, 5, eEquipType.Armor, eSetItemType.SetA, true, eItemGrade.Epic).Select(data => data.alchemyId));
			// The comma-separated "Conversion, Synthesis" is expected to parse into two alchemy
			// types.
			Assert.Equal(new[] { eAlchemyType.Conversion, eAlchemyType.Synthesis }, table.GetEnableAlchemyType(1));
			Assert.True(table.IsEnableToAlchemize(1, eAlchemyType.Synthesis));
			Assert.False(table.IsEnableToAlchemize(1, eAlchemyType.Extraction));
			Assert.Equal(3, table.Count);
			Assert.Equal(3, table.Datas.Length);
		}

		[Fact]
		public void AlchemyMaterialsAndResultsAreFoundByGroup()
		{
			TestDatabase.Create();
			TestDatabase.Insert("DataAlchemyMaterial", new { alchemyMaterialGroupId = 1, materialItemTypeCode = 10, materialItemCount = 4 });
			TestDatabase.Insert("DataAlchemyResultItemGroup",
				new { gachaItemGroupCode = 2, itemCode = 20, requiredClass = "ALL" },
				new { gachaItemGroupCode = 2, itemCode = 21, requiredClass = "ARCHON" },
				new { gachaItemGroupCode = 2, itemCode = 22, requiredClass = "KNIGHT" });

			var material = new AlchemyMaterialTable(1).GetMaterials(1).Single();
			var results = new AlchemyResultItemGroupTable(1);

			// The material columns are expected to surface as worthCode and worthCount.
			Assert.Equal(10, material.worthCode);
			Assert.Equal(4, material.worthCount);
			Assert.Null(new AlchemyMaterialTable(1).GetMaterials(2));
			// "ALL" rows are expected to apply to every class, so ARCHON gets 20 and 21 while
			// BERSERKER gets only 20.
			Assert.Equal(new[] { 20, 21 }, results.GetDatas(2, eCharacterClass.ARCHON).Select(result => result.itemCode).OrderBy(code => code));
			Assert.Equal(new[] { 20 }, results.GetDatas(2, eCharacterClass.BERSERKER).Select(result => result.itemCode));
			// An unknown result group is expected to give null.
			Assert.Null(results.GetDatas(3, eCharacterClass.ARCHON));
		}

		[Fact]
		public void AddRewardFilesRowsPerClass()
		{
			var addReward = new AddReward();
			addReward.Add(new DataAddReward { groupType = 1, requiredClass = "none", dropRate = 10 });
			addReward.Add(new DataAddReward { groupType = 1, requiredClass = "Berserker", dropRate = 5 });
			addReward.Add(new DataAddReward { groupType = 2, requiredClass = "KNIGHT", dropRate = 7 });

			// The "none" row is expected to apply to every class, so Berserker gets 2 rows in
			// group 1 and Archon 1.
			Assert.Equal(2, addReward.Get(1, eCharacterClass.BERSERKER).Length);
			Assert.Single(addReward.Get(1, eCharacterClass.ARCHON));
			Assert.Empty(addReward.Get(3, eCharacterClass.ARCHON));
			// Berserker's group 1 drop rates add up to 10 + 5 = 15.
			Assert.Equal(15, addReward.DropRateSum(1, eCharacterClass.BERSERKER));
			Assert.Equal(7, addReward.DropRateSum(2, eCharacterClass.KNIGHT));
			// Groups 1 and 2 are expected even though Demon Hunter has no class-specific row,
			// while ALL is expected to give null.
			Assert.Equal(new[] { 1, 2 }, addReward.GroupTypes(eCharacterClass.DEMON_HUNTER));
			Assert.Null(addReward.GroupTypes(eCharacterClass.ALL));
		}
	}
}
