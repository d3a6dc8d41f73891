/*
 * Checks the shop tables built from test-database rows. These cover package tables keyed by market
 * and code and ordered within a product, product-id lookups, plain code lookups, gacha grade, item
 * and reward groups, and the servant-piece store's random draw. Rows are often inserted out of
 * order so the assertions show which column each table sorts by. Market types are stored as their
 * int value.
 */
using System.Linq;
using Xunit;

namespace PelveBex.EvilOfDarkness.Server.Configuration.Tests
{
	public class ShopTableTests
	{
		/// <summary>
		/// Rows store the market type as an int, so the enum is cast once here for reuse.
		/// </summary>
		private const int PlayStore = (int)eMarketType.PLAY_STORE;

		[Fact]
		public void PackagesAreFoundByMarketCodeAndGradeIndex()
		{
			TestDatabase.Create();
			// The same product id appears under two markets, and codes 3 and 1 go in for one
			// market in that order.
			TestDatabase.Insert("DataShopPackage",
				new { marketType = PlayStore, productId = "p", generalTypeCode = 3 },
				new { marketType = PlayStore, productId = "p", generalTypeCode = 1 },
				new { marketType = (int)eMarketType.APP_STORE, productId = "p", generalTypeCode = 2 });

			var table = new ShopPackageTable(1);

			Assert.Equal("p", table.Get(eMarketType.PLAY_STORE, 3).productId);
			// Rows are keyed by market as well as code: code 3 exists only under the other market
			// here.
			Assert.Null(table.Get(eMarketType.APP_STORE, 3));
			// The index picks within one market and product, zero-based in code order: 0 gives
			// code 1 and 1 gives code 3.
			Assert.Equal(1, table.Get(eMarketType.PLAY_STORE, "p", 0).generalTypeCode);
			Assert.Equal(3, table.Get(eMarketType.PLAY_STORE, "p", 1).generalTypeCode);
			Assert.Null(table.Get(eMarketType.ONE_STORE, "p", 0));
		}

		[Fact]
		public void LevelupPackagesFollowCharacterLevel()
		{
			TestDatabase.Create();
			// Levels 30, 10 and 20 go in with codes 1, 2 and 3.
			TestDatabase.Insert("DataShopLevelupPackage",
				new { marketType = PlayStore, productId = "p", generalTypeCode = 1, characterLv = 30 },
				new { marketType = PlayStore, productId = "p", generalTypeCode = 2, characterLv = 10 },
				new { marketType = PlayStore, productId = "p", generalTypeCode = 3, characterLv = 20 });

			var table = new ShopLevelupPackageTable(1);

			Assert.Equal(30, table.Get(eMarketType.PLAY_STORE, 1).characterLv);
			// Level-up packages order by characterLv, giving codes 2, 3, 1 for levels 10, 20, 30.
			// Index 1 is code 3, its previous is code 2 and its next is code 1.
			Assert.Equal(3, table.Get(eMarketType.PLAY_STORE, "p", 1).generalTypeCode);
			Assert.Equal(2, table.GetPrevious(eMarketType.PLAY_STORE, "p", 1).generalTypeCode);
			Assert.Equal(1, table.GetNext(eMarketType.PLAY_STORE, "p", 1).generalTypeCode);
			Assert.Equal(2, table.GetFirst(eMarketType.PLAY_STORE, "p").generalTypeCode);
			Assert.Equal(1, table.GetLast(eMarketType.PLAY_STORE, "p").generalTypeCode);
			Assert.Equal(3, table.GetPackageCount(eMarketType.PLAY_STORE, "p"));
			// A market with no rows gives a count of 0.
			Assert.Equal(0, table.GetPackageCount(eMarketType.ONE_STORE, "p"));
			Assert.Null(table.Get(eMarketType.ONE_STORE, "p", 0));
		}

		[Fact]
		public void PremiumPackagesFollowGeneralTypeCode()
		{
			TestDatabase.Create();
			TestDatabase.Insert("DataShopPremiumPackage",
				new { marketType = (int)eMarketType.OneStore, productId = "p", generalTypeCode = 3 },
				new { marketType = (int)eMarketType.OneStore, productId = "p", generalTypeCode = 1 },
				new { marketType = (int)eMarketType.OneStore, productId = "p", generalTypeCode = 2 });

			var table = new ShopPremiumPackageTable(1);

			Assert.Equal("p", table.Get(eMarketType.OneStore, 2).productId);
			// Premium packages order by generalTypeCode, so index 1 is code 2, with codes 1 and 3
			// on either side.
			Assert.Equal(2, table.Get(eMarketType.OneStore, "p", 1).generalTypeCode);
			Assert.Equal(1, table.GetPrevious(eMarketType.OneStore, "p", 1).generalTypeCode);
			Assert.Equal(3, table.GetNext(eMarketType.OneStore, "p", 1).generalTypeCode);
			Assert.Equal(1, table.GetFirst(eMarketType.OneStore, "p").generalTypeCode);
			Assert.Equal(3, table.GetLast(eMarketType.OneStore, "p").generalTypeCode);
			Assert.Equal(3, table.GetPackageCount(eMarketType.OneStore, "p"));
			// A market with no rows for the product gives null for its first package.
			Assert.Null(table.GetFirst(eMarketType.PlayStore, "p"));
		}

		[Fact]
		public void EventPackagesAndGemChargesAreFoundByProductAndMarket()
		{
			TestDatabase.Create();
			TestDatabase.Insert("DataShopEventPackage", new { productId = "event", marketType = (int)eMarketType.APP_STORE, generalTypeCode = 4 });
			TestDatabase.Insert("DataShopGemCharge", new { productId = "gem", marketType = (int)eMarketType.ONE_STORE, generalTypeCode = 5 });

			var eventPackages = new ShopEventPackageTable(1);
			var gemCharges = new ShopGemChargeTable(1);

			// Product id alone finds the row. The market-and-code lookup also needs the right
			// market, so the same code under another market gives null.
			Assert.Equal(4, eventPackages.GetByProductId("event").generalTypeCode);
			Assert.Equal("event", eventPackages.Get(eMarketType.APP_STORE, 4).productId);
			Assert.Null(eventPackages.Get(eMarketType.PLAY_STORE, 4));
			Assert.Equal(5, gemCharges.GetByProductId("gem").generalTypeCode);
			Assert.Equal("gem", gemCharges.Get(eMarketType.ONE_STORE, 5).productId);
			Assert.Null(gemCharges.Get(eMarketType.APP_STORE, 5));
		}

		[Fact]
		public void ShopRowsAreFoundByCode()
		{
			TestDatabase.Create();
			foreach (string table in new[] { "DataShopGacha", "DataShopGoldExchange", "DataShopAdmissionBuy", "DataShopMileageExchnage", "DataShopGuild", "DataGuildShop" })
				TestDatabase.Insert(table, new { generalTypeCode = 7 });
			// Two rewards share code 8 and differ by count, so code and count together pick a row,
			// and count 5 matches none.
			TestDatabase.Insert("DataGachaReward", new { generalTypeCode = 8, count = 1 }, new { generalTypeCode = 8, count = 10 });

			Assert.NotNull(new ShopGachaTable(1).GetDataShopGacha(7));
			Assert.NotNull(new ShopGoldExchangeTable(1).GetDataShopGoldExchange(7));
			Assert.NotNull(new ShopAdmissionBuyTable(1).GetDataShopAdmissionBuy(7));
			Assert.NotNull(new ShopMileageExchangeTable(1).Get(7));
			Assert.NotNull(new ShopGuildTable(1).Get(7));
			Assert.NotNull(new GuildShopTable(1).Get(7));
			Assert.Null(new GuildShopTable(1).Get(8));
			var gachaRewards = new GachaRewardTable(1);
			Assert.Equal(10, gachaRewards.Get(8, 10).count);
			Assert.Null(gachaRewards.Get(8, 5));
		}

		[Fact]
		public void GachaGroupsAreFoundByGroupAndClass()
		{
			TestDatabase.Create();
			// Grade group 1 has two rows and both are expected back, so duplicates within a group
			// are kept.
			TestDatabase.Insert("DataShopGachaGradeGroup", new { gachaGradeGroupCode = 1 }, new { gachaGradeGroupCode = 1 }, new { gachaGradeGroupCode = 2 });
			// ALL applies to every class. Class text is matched without regard to case, with
			// underscores as in the enum names.
			TestDatabase.Insert("DataShopGachaItemGroup",
				new { gachaItemGroupCode = 3, requiredClass = "ALL" },
				new { gachaItemGroupCode = 3, requiredClass = "demon_hunter" },
				new { gachaItemGroupCode = 4, requiredClass = "KNIGHT" });

			var itemGroups = new ShopGachaItemGroupTable(1);

			Assert.Equal(2, new ShopGachaGradeGroupTable(1).GetDataShopGachaGradeGroups(1).Length);
			Assert.Equal(2, itemGroups.GetDataShopGachaItemGroups(eCharacterClass.DEMON_HUNTER, 3).Length);
			// Archon has no row of its own in group 3 and gets only the ALL row. Berserker in
			// group 4, which has only a KNIGHT row, gets null.
			Assert.Single(itemGroups.GetDataShopGachaItemGroups(eCharacterClass.ARCHON, 3));
			Assert.Single(itemGroups.GetDataShopGachaItemGroups(eCharacterClass.KNIGHT, 4));
			Assert.Null(itemGroups.GetDataShopGachaItemGroups(eCharacterClass.BERSERKER, 4));
		}

		[Fact]
		public void ServantPieceProductsAreDrawnOnePerSlotWithoutRepeatingAnItem()
		{
			TestDatabase.Create();
			// Slot 1 has a single product, of item 7. Slot 2 splits evenly between a product of
			// item 7 and one of item 8.
			TestDatabase.Insert("DataServantPieceStoreProduct",
				new { productSlot = 1, generalTypeCode = 11, itemTypeCode = 7, dropRate = 100 },
				new { productSlot = 2, generalTypeCode = 21, itemTypeCode = 7, dropRate = 50 },
				new { productSlot = 2, generalTypeCode = 22, itemTypeCode = 8, dropRate = 50 });

			var table = new ServantPieceStoreProductTable(1);

			Assert.Equal(7, table.GetDataServantPieceStoreProduct(21).itemTypeCode);
			// Slot 1 always yields code 11, which is item 7, so slot 2 must skip code 21, which
			// repeats item 7. The draw is therefore fixed at 11 then 22 despite the even rates.
			Assert.Equal(new[] { 11, 22 }, table.GetRandomProductList());

			// Slot 3 offers only item 8. Slot 1 takes item 7 and slot 2 must take item 8, so slot
			// 3 can only repeat an item; no list is possible and null is expected.
			TestDatabase.Insert("DataServantPieceStoreProduct", new { productSlot = 3, generalTypeCode = 31, itemTypeCode = 8, dropRate = 100 });
			Assert.Null(new ServantPieceStoreProductTable(2).GetRandomProductList());
		}
	}
}
