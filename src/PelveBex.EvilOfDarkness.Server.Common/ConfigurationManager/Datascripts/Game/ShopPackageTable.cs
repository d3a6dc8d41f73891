/*
 * Indexes shop package rows from configurationDao by store and generalTypeCode, and by market and
 * productId. SetupDatas builds both indexes in one pass, then sorts each product's rows by
 * generalTypeCode so that a grade index is a position in that order. Market holds Provider objects
 * keyed by productId, and Provider keeps one product's rows both by type code and as the sorted
 * list. The two Get overloads return null when the market, product, code or position is missing,
 * and IsSameVersion compares against the version given to the constructor.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using PelveBex;
using PelveBex.EvilOfDarkness.Database.Configuration;

namespace PelveBex.EvilOfDarkness.Server.Configuration {
	public sealed class ShopPackageTable : GameDatascriptTable {
		/// <summary>
		/// Filled only for the three named stores; a repeated generalTypeCode within one store
		/// makes Dictionary.Add in SetupDatas throw.
		/// </summary>
		Dictionary<int, DataShopPackage> datasForPlayStore = new Dictionary<int, DataShopPackage>();
		Dictionary<int, DataShopPackage> datasForAppStore = new Dictionary<int, DataShopPackage>();
		Dictionary<int, DataShopPackage> datasForOneStore = new Dictionary<int, DataShopPackage>();

		Dictionary<eMarketType, Market> markets = new Dictionary<eMarketType, Market>();
		
		long version = 0;

		public ShopPackageTable(long version) {
			this.version = version;
		}

		/// <summary>
		/// Market types outside the three cases, or unknown codes, return null.
		/// </summary>
		public DataShopPackage Get(eMarketType marketType, int generalTypeCode) {
			DataShopPackage data = null;
			
			switch(marketType) {
			case eMarketType.PLAY_STORE:
				datasForPlayStore.TryGetValue(generalTypeCode, out data);
				break;

			case eMarketType.APP_STORE:
				datasForAppStore.TryGetValue(generalTypeCode, out data);
				break;

			case eMarketType.ONE_STORE:
				datasForOneStore.TryGetValue(generalTypeCode, out data);
				break;
			}

			return data;
		}

		/// <summary>
		/// Codes 305, 101 and 204 loaded in that order give index 0 = 101 and index 2 = 305, while
		/// index 3 returns null.
		/// </summary>
		public DataShopPackage Get(eMarketType marketType, string productId, int gradeIndex) {
			var m = GetMarket(marketType);
			if(m == null) return null;

			var p = m.Get(productId);
			if (p == null) return null;

			return p.GetByGrade(gradeIndex);
		}
		
		public override bool IsSameVersion(long version) {
			return this.version == version;
		}

		protected override void SetupDatas() {
			var datas = configurationDao.gameDatascriptDao.GetDataShopPackages();
            
			foreach(DataShopPackage data in datas) {
				var marketType = (eMarketType)data.marketType;

				// Markets and providers are created the first time a row names them.
				var market = GetMarket(marketType);
				{
					if(market == null) { //마켓이 없으면
						market = new Market(marketType); //새로운 마켓을 만들어주고
						markets.Add(market.marketType, market); //추가해준다
					}
				}

				var provider = market.Get(data.productId);
				{
					if(provider == null) { //상품이 없으면
						provider = new Provider(data.productId); //새로운 상품을 만들어주고
						market.Add(provider); //추가해준다
					}

					// Throws on a second row with the same generalTypeCode under this product,
					// because Provider.Add uses Dictionary.Add.
					provider.Add(data); //상품에 데이터를 추가해준다
				}

				// Other market types are reachable only through the Market index.
				switch(marketType) {
				case eMarketType.PLAY_STORE:
					datasForPlayStore.Add(data.generalTypeCode, data);
					break;

				case eMarketType.APP_STORE:
					datasForAppStore.Add(data.generalTypeCode, data);
					break;

				case eMarketType.ONE_STORE:
					datasForOneStore.Add(data.generalTypeCode, data);
					break;
				}
			}

			// Sorting runs once all rows are added, so positions reflect every row of a product.
			foreach(var kv in markets) {
				Market market = kv.Value;
				Debug.Assert(market != null);
				if(market == null) continue;

				market.SortByGrade();
			}
		}

		/// <summary>
		/// Null for an unseen market type, checked by both Get overloads.
		/// </summary>
		Market GetMarket(eMarketType marketType) {
			Market market;
			return markets.TryGetValue(marketType, out market) ? market : null;
		}

		/// <summary>
		/// One productId's rows, by generalTypeCode and as a list sorted by SortByGrade.
		/// </summary>
		sealed class Provider {
			internal readonly string productId;
			Dictionary<int, DataShopPackage> datas = new Dictionary<int, DataShopPackage>();
			List<DataShopPackage> datasByGrade = new List<DataShopPackage>();

			internal Provider(string productId) {
				this.productId = productId;
			}

			internal void Clear() {
				if(datasByGrade != null) datasByGrade.Clear();
				if(datas != null) datas.Clear();
			}

			internal void Add(DataShopPackage data) {
				Debug.Assert(data != null);

				if(data == null) return;

				// The dictionary add runs first, so a duplicate throws before the list grows,
				// keeping Count equal to the list length.
				datas.Add(data.generalTypeCode, data);
				datasByGrade.Add(data);
			}

			internal DataShopPackage GetByTypeCode(int typeCode) {
				DataShopPackage data;
				return datas.TryGetValue(typeCode, out data) ? data : null;
			}

			/// <summary>
			/// Failing Utility.IsValidArrayIndex returns null; Debug.Assert also reports it in
			/// debug builds.
			/// </summary>
			internal DataShopPackage GetByGrade(int gradeIndex) {
				Debug.Assert(Utility.IsValidArrayIndex(gradeIndex, datasByGrade.Count));
				if(!Utility.IsValidArrayIndex(gradeIndex, datasByGrade.Count)) return null;

				return datasByGrade[gradeIndex];
			}

			internal void SortByGrade() {
				datasByGrade.Sort(new GradeComparator());
			}

			/// <summary>
			/// After sorting, First and Last hold the lowest and highest generalTypeCode, or null
			/// when empty.
			/// </summary>
			internal DataShopPackage First {
				get {
					return datasByGrade.Count > 0 ? datasByGrade[0] : null;
				}
			}

			internal DataShopPackage Last {
				get {
					if(datasByGrade.Count <= 0) return null;

					int i = Utility.IndexInt.Last(datasByGrade.Count);
					return datasByGrade[i];
				}
			}

			internal int Count {
				get { return datas.Count; }
			}
		}

		/// <summary>
		/// Provider objects for one market type keyed by productId; SetupDatas looks a product up
		/// before adding it.
		/// </summary>
		sealed class Market {
			internal readonly eMarketType marketType = (eMarketType)(-1);
			Dictionary<string, Provider> providers = new Dictionary<string, Provider>();

			internal Market(eMarketType marketType) {
				this.marketType = marketType;
			}

			internal Provider this[string productId] {
				get { return Get(productId); }
			}

			/// <summary>
			/// Empties each provider, then the dictionary.
			/// </summary>
			internal void Clear() {
				if(providers != null) {
					foreach(var kv in providers) {
						if(kv.Value == null) continue;
						kv.Value.Clear();
					}

					providers.Clear();
				}
			}
			
			internal void Add(Provider provider) {
				Debug.Assert(provider != null);
				if(provider == null) return;				
				providers.Add(provider.productId, provider);
			}
			
			internal Provider Get(string productId) {
				Provider provider;
				return providers.TryGetValue(productId, out provider) ? provider : null;
			}

			internal void SortByGrade() {
				foreach(var kv in providers) {
					Provider provider = kv.Value;
					Debug.Assert(provider != null);
					if(provider == null) continue;

					provider.SortByGrade();
				}
			}
		}

		/// <summary>
		/// Sorts by generalTypeCode ascending; codes are unique within a provider since
		/// Provider.Add rejects duplicates, so ties cannot occur.
		/// </summary>
		sealed class GradeComparator : IComparer<DataShopPackage>
		{
			public int Compare(DataShopPackage x, DataShopPackage y)
			{
				return x.generalTypeCode.CompareTo(y.generalTypeCode);
			}
		}
	}
}
