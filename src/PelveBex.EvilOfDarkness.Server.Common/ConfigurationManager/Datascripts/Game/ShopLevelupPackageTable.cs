/*
 * Indexes level-up shop package rows loaded from configurationDao two ways: per store by
 * generalTypeCode, and per market then per productId as a list ordered by characterLv. SetupDatas
 * fills both indexes in one pass and sorts each product's list only after every row is in, so the
 * grade indexes taken by Get, GetPrevious and GetNext are positions in that sorted list. Market
 * holds Provider objects keyed by productId, and Provider holds one product's rows by type code
 * and in grade order. Lookups return null, or 0 for the count, when the market, product or
 * position is missing.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using PelveBex;
using PelveBex.EvilOfDarkness.Database.Configuration;

namespace PelveBex.EvilOfDarkness.Server.Configuration {
	public sealed class ShopLevelupPackageTable : GameDatascriptTable {
		/// <summary>
		/// Per-store lookups keyed by generalTypeCode, filled only for PLAY_STORE, APP_STORE and
		/// ONE_STORE rows; a repeated generalTypeCode inside one store makes Dictionary.Add in
		/// SetupDatas throw.
		/// </summary>
		Dictionary<int, DataShopLevelupPackage> datasForPlayStore = new Dictionary<int, DataShopLevelupPackage>();
		Dictionary<int, DataShopLevelupPackage> datasForAppStore = new Dictionary<int, DataShopLevelupPackage>();
		Dictionary<int, DataShopLevelupPackage> datasForOneStore = new Dictionary<int, DataShopLevelupPackage>();

		/// <summary>
		/// Second index, from market type to Market, created on the first row of that type,
		/// including types that have no per-store dictionary.
		/// </summary>
		Dictionary<eMarketType, Market> markets = new Dictionary<eMarketType, Market>();
		
		long version = 0;

		/// <summary>
		/// Stores the version that IsSameVersion later compares against.
		/// </summary>
		public ShopLevelupPackageTable(long version) {
			this.version = version;
		}

		/// <summary>
		/// Any marketType outside the three cases leaves data null, as does an unknown code.
		/// </summary>
		public DataShopLevelupPackage Get(eMarketType marketType, int generalTypeCode)
		{
			DataShopLevelupPackage data = null;
			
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
		/// gradeIndex is a zero-based position after SetupDatas sorted the product by characterLv;
		/// rows with levels 30, 10 and 20 loaded in that order give index 0 = level 10 and index 2
		/// = level 30.
		/// </summary>
		public DataShopLevelupPackage Get(eMarketType marketType, string productId, int gradeIndex) {
			var m = GetMarket(marketType);
			if(m == null) return null;

			var p = m.Get(productId);
			if (p == null) return null;

			return p.GetByGrade(gradeIndex);
		}

		/// <summary>
		/// Index 0 yields null because position -1 fails the range check; an index past the end
		/// also yields null.
		/// </summary>
		public DataShopLevelupPackage GetPrevious(eMarketType marketType, string productId, int gradeIndex) {
			var m = GetMarket(marketType);
			if(m == null) return null;

			var p = m.Get(productId);
			if (p == null) return null;

			return p.GetPreviousByIndex(gradeIndex);
		}

		/// <summary>
		/// With three grades, index 1 returns the row at index 2, while index 2 returns null
		/// because index 3 is past the list.
		/// </summary>
		public DataShopLevelupPackage GetNext(eMarketType marketType, string productId, int gradeIndex) {
			var m = GetMarket(marketType);
			if(m == null) return null;

			var p = m.Get(productId);
			if (p == null) return null;

			return p.GetNextByIndex(gradeIndex);
		}

		/// <summary>
		/// First and Last read the ends of the sorted list, the lowest and highest characterLv, or
		/// null for a product with no rows.
		/// </summary>
		public DataShopLevelupPackage GetFirst(eMarketType marketType, string productId)
			{
				var m = GetMarket(marketType);
				if(m == null) return null;

				var p = m.Get(productId);
				if (p == null) return null;

				return p.First;
			}

		public DataShopLevelupPackage GetLast(eMarketType marketType, string productId)
		{
			var m = GetMarket(marketType);
			if(m == null) return null;

			var p = m.Get(productId);
			if (p == null) return null;

			return p.Last;
		}

		/// <summary>
		/// Counts the product's type-code dictionary, which matches the grade list because
		/// Provider.Add fills both.
		/// </summary>
		public int GetPackageCount(eMarketType marketType, string productId)
		{
			var m = GetMarket(marketType);
			if(m == null) return 0;

			var p = m.Get(productId);
			if (p == null) return 0;

			return p.Count;
		}

		public override bool IsSameVersion(long version) {
			return this.version == version;
		}

		protected override void SetupDatas() {
			var datas = configurationDao.gameDatascriptDao.GetDataShopLevelupPackages();
            
			foreach(DataShopLevelupPackage data in datas) {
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

					// Provider.Add uses Dictionary.Add too, so two rows with the same
					// generalTypeCode under one product throw here, before the per-store add.
					provider.Add(data); //상품에 데이터를 추가해준다
				}

				// Rows of other market types stay only in the Market index and cannot be found
				// through Get(marketType, generalTypeCode).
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

			// Until this runs, each list is in DAO order; sorting after all rows are added is what
			// turns positions into grade indexes.
			foreach(var market in markets.Values) market.SortByGrade();
		}

		/// <summary>
		/// Returns null rather than throwing for an unseen market type; every public lookup checks
		/// for it.
		/// </summary>
		Market GetMarket(eMarketType marketType) {
			Market market;
			return markets.TryGetValue(marketType, out market) ? market : null;
		}

		/// <summary>
		/// One productId's rows, kept both by generalTypeCode and in a list that becomes grade
		/// order after SortByGrade.
		/// </summary>
		sealed class Provider {
			internal readonly string productId;
			Dictionary<int, DataShopLevelupPackage> datas = new Dictionary<int, DataShopLevelupPackage>();
			List<DataShopLevelupPackage> datasByGrade = new List<DataShopLevelupPackage>();

			internal Provider(string productId) {
				this.productId = productId;
			}

			internal void Clear() {
				if(datasByGrade != null) datasByGrade.Clear();
				if(datas != null) datas.Clear();
			}

			internal void Add(DataShopLevelupPackage data) {
				Debug.Assert(data != null);

				// Null rows are dropped, so the comparator never receives null.
				if(data == null) return;

				// The dictionary add runs first, so a duplicate code throws before the list grows,
				// keeping Count equal to the list length.
				datas.Add(data.generalTypeCode, data);
				datasByGrade.Add(data);
			}

			internal DataShopLevelupPackage GetByTypeCode(int typeCode) {
				DataShopLevelupPackage data;
				return datas.TryGetValue(typeCode, out data) ? data : null;
			}

			/// <summary>
			/// Checked against the list count with Utility.IsValidArrayIndex; a failing index
			/// returns null, and Debug.Assert also reports it in debug builds.
			/// </summary>
			internal DataShopLevelupPackage GetByGrade(int gradeIndex) {
				Debug.Assert(Utility.IsValidArrayIndex(gradeIndex, datasByGrade.Count));
				if(!Utility.IsValidArrayIndex(gradeIndex, datasByGrade.Count)) return null;

				return datasByGrade[gradeIndex];
			}

			internal void SortByGrade() {
				datasByGrade.Sort(new GradeComparator());
			}

			/// <summary>
			/// Finds the row for typeCode, locates it in the sorted list with IndexOf and returns
			/// the one before it; the lowest grade returns null early.
			/// </summary>
			internal DataShopLevelupPackage GetPreviousByTypeCode(int typeCode) {
				if(First == null) return null;

				if(First.generalTypeCode == typeCode) return null;

				var data = GetByTypeCode(typeCode);
				Debug.Assert(data != null);
				if(data == null) return null;

				int i = datasByGrade.IndexOf(data);
				Debug.Assert(Utility.IsValidArrayIndex(i, datasByGrade.Count));
				if(!Utility.IsValidArrayIndex(i, datasByGrade.Count)) return null;

				var previ = i - 1;
				Debug.Assert(Utility.IsValidArrayIndex(previ, datasByGrade.Count));
				if(!Utility.IsValidArrayIndex(previ, datasByGrade.Count)) return null;

				return GetByGrade(previ);
			}

			/// <summary>
			/// Works like GetPreviousByTypeCode but starts from a position instead of a type code.
			/// </summary>
			internal DataShopLevelupPackage GetPreviousByIndex(int gradeIndex) {
				if(First == null) return null;

				Debug.Assert(Utility.IsValidArrayIndex(gradeIndex, datasByGrade.Count));
				if(!Utility.IsValidArrayIndex(gradeIndex, datasByGrade.Count)) return null;

				var previ = gradeIndex - 1;
				Debug.Assert(Utility.IsValidArrayIndex(previ, datasByGrade.Count));
				if(!Utility.IsValidArrayIndex(previ, datasByGrade.Count)) return null;

				return GetByGrade(previ);
			}


			/// <summary>
			/// Mirror of GetPreviousByTypeCode toward higher grades; the highest grade returns null
			/// early.
			/// </summary>
			internal DataShopLevelupPackage GetNextByTypeCode(int typeCode) {
				if(Last == null) return null;

				if(Last.generalTypeCode == typeCode) return null;

				var data = GetByTypeCode(typeCode);
				Debug.Assert(data != null);
				if(data == null) return null;

				int i = datasByGrade.IndexOf(data);
				Debug.Assert(Utility.IsValidArrayIndex(i, datasByGrade.Count));
				if(!Utility.IsValidArrayIndex(i, datasByGrade.Count)) return null;

				var nexti = i + 1;
				Debug.Assert(Utility.IsValidArrayIndex(nexti, datasByGrade.Count));
				if(!Utility.IsValidArrayIndex(nexti, datasByGrade.Count)) return null;

				return GetByGrade(nexti);
			}

			internal DataShopLevelupPackage GetNextByIndex(int gradeIndex) {
				if(Last == null) return null;

				Debug.Assert(Utility.IsValidArrayIndex(gradeIndex, datasByGrade.Count));
				if(!Utility.IsValidArrayIndex(gradeIndex, datasByGrade.Count)) return null;

				var nexti = gradeIndex + 1;
				Debug.Assert(Utility.IsValidArrayIndex(nexti, datasByGrade.Count));
				if(!Utility.IsValidArrayIndex(nexti, datasByGrade.Count)) return null;

				return GetByGrade(nexti);
			}

			internal DataShopLevelupPackage First {
				get {
					return datasByGrade.Count > 0 ? datasByGrade[0] : null;
				}
			}

			/// <summary>
			/// The final position comes from Utility.IndexInt.Last applied to the count; an empty
			/// list returns null before that call.
			/// </summary>
			internal DataShopLevelupPackage Last {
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
		/// Provider objects for one market type, keyed by productId; SetupDatas looks a product up
		/// before creating it, so Add does not see duplicates.
		/// </summary>
		sealed class Market {
			/// <summary>
			/// The -1 initializer is overwritten by the constructor.
			/// </summary>
			internal readonly eMarketType marketType = (eMarketType)(-1);
			Dictionary<string, Provider> providers = new Dictionary<string, Provider>();

			internal Market(eMarketType marketType) {
				this.marketType = marketType;
			}

			internal Provider this[string productId] {
				get { return Get(productId); }
			}

			/// <summary>
			/// Empties each provider's collections before dropping the providers themselves.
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
		/// Ascending characterLv; List.Sort is unstable, so rows sharing a level have no fixed
		/// relative order.
		/// </summary>
		sealed class GradeComparator : IComparer<DataShopLevelupPackage>
		{
			public int Compare(DataShopLevelupPackage x, DataShopLevelupPackage y)
			{
				return x.characterLv.CompareTo(y.characterLv);
			}
		}
	}
}
