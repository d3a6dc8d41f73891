/*
 * Loads premium shop package rows once in SetupDatas and indexes each row two ways. The first is a
 * flat per-store dictionary keyed by generalTypeCode, for direct lookups. The second is a Market
 * to Provider tree keyed by store and then productId. Each Provider keeps its rows in a list that
 * is sorted by ascending generalTypeCode only after all rows are added, so a grade index means a
 * position in that sorted order. The public tree lookups return null, or 0 for the count, when the
 * store or product is absent, and positional results are only meaningful once SetupDatas has
 * finished.
 */
namespace PelveBex.EvilOfDarkness.Server.Configuration
{
	using System.Collections.Generic;
	using System.Diagnostics;
	using PelveBex.EvilOfDarkness.Database;
	using PelveBex.EvilOfDarkness.Database.Configuration;

	public sealed class ShopPremiumPackageTable : GameDatascriptTable
	{
		public ShopPremiumPackageTable( long version )
		{
			this.version = version;
		}

		/// <summary>
		/// Direct lookup that bypasses the Market tree. Only PlayStore, AppleStore and OneStore
		/// have flat dictionaries, so any other market type, or a code not loaded for that store,
		/// yields null.
		/// </summary>
		public DataShopPremiumPackage Get( eMarketType marketType, int generalTypeCode )
		{
			DataShopPremiumPackage packageData = null;

			switch( marketType ) {
				case eMarketType.PlayStore:		datasForPlayStore.TryGetValue( generalTypeCode, out packageData );	break;
				case eMarketType.AppleStore:	datasForAppStore .TryGetValue( generalTypeCode, out packageData );	break;
				case eMarketType.OneStore:		datasForOneStore .TryGetValue( generalTypeCode, out packageData );	break;
			}

			return packageData;
		}

		/// <summary>
		/// Resolves the store, then the product, then a position in the product's
		/// generalTypeCode-sorted list. For codes 30, 10 and 20 loaded under one product,
		/// gradeIndex 1 returns the row with code 20.
		/// </summary>
		public DataShopPremiumPackage Get( eMarketType marketType, string productId, int gradeIndex )
		{
			Market market = GetMarket( marketType );
			if( market == null ) {
				return null;
			}

			Provider provider = market.Get( productId );
			if( provider == null ) {
				return null;
			}

			return provider.GetByGrade( gradeIndex );
		}

		/// <summary>
		/// GetPreviousByIndex checks both gradeIndex and gradeIndex - 1 with
		/// Utility.IsValidArrayIndex against the list size, and returns null when either check
		/// fails.
		/// </summary>
		public DataShopPremiumPackage GetPrevious( eMarketType marketType, string productId, int gradeIndex )
		{
			Market market = GetMarket( marketType );
			if( market == null ) {
				return null;
			}

			Provider provider = market.Get( productId );
			if( provider == null ) {
				return null;
			}

			return provider.GetPreviousByIndex( gradeIndex );
		}

		/// <summary>
		/// Mirror of GetPrevious using gradeIndex + 1. With codes 10, 20 and 30, gradeIndex 0
		/// returns the row with code 20.
		/// </summary>
		public DataShopPremiumPackage GetNext( eMarketType marketType, string productId, int gradeIndex )
		{
			Market market = GetMarket( marketType );
			if( market == null ) {
				return null;
			}

			Provider provider = market.Get( productId );
			if( provider == null ) {
				return null;
			}

			return provider.GetNextByIndex( gradeIndex );
		}

		/// <summary>
		/// First and Last read the two ends of the sorted list, which hold the lowest and highest
		/// generalTypeCode for the product. Both are null for an unknown store or product.
		/// </summary>
		public DataShopPremiumPackage GetFirst( eMarketType marketType, string productId )
		{
			Market market = GetMarket( marketType );
			if( market == null ) {
				return null;
			}

			Provider provider = market.Get( productId );
			if( provider == null ) {
				return null;
			}

			return provider.First;
		}

		public DataShopPremiumPackage GetLast( eMarketType marketType, string productId )
		{
			Market market = GetMarket( marketType );
			if( market == null ) {
				return null;
			}

			Provider provider = market.Get( productId );
			if( provider == null ) {
				return null;
			}

			return provider.Last;
		}

		/// <summary>
		/// Counts the product's rows through its generalTypeCode dictionary, so the result equals
		/// the number of distinct codes added. It is 0 when the store or product is unknown.
		/// </summary>
		public int GetPackageCount( eMarketType marketType, string productId )
		{
			Market market = GetMarket( marketType );
			if( market == null ) {
				return 0;
			}

			Provider provider = market.Get( productId );
			if( provider == null ) {
				return 0;
			}

			return provider.Count;
		}

		public override bool IsSameVersion( long version )
		{
			return this.version == version;
		}

		/// <summary>
		/// Builds both indexes in one pass over the DAO rows. The stored marketType is cast to
		/// eMarketType without a range check, so any stored value gets its own Market even when it
		/// has no flat dictionary.
		/// </summary>
		protected override void SetupDatas()
		{
			IList<DataShopPremiumPackage> datas = configurationDao.gameDatascriptDao.GetDataShopPremiumPackages();

			foreach( DataShopPremiumPackage data in datas ) {
				eMarketType marketType = (eMarketType)data.marketType;

				Market market = GetMarket( marketType );
				if( market == null ) {
					market = new Market( marketType );
					markets.Add( market.marketType, market );
				}

				Provider provider = market.Get( data.productId );
				if( provider == null ) {
					provider = new Provider( data.productId );
					market.Add( provider );
				}

				// Provider.Add and the flat dictionaries both use Dictionary.Add. A second row
				// with the same generalTypeCode under the same product, or under the same
				// supported store, throws ArgumentException and aborts the load.
				provider.Add( data );

				switch( marketType ) {
					case eMarketType.PlayStore:		datasForPlayStore.Add( data.generalTypeCode, data );	break;
					case eMarketType.AppleStore:	datasForAppStore .Add( data.generalTypeCode, data );	break;
					case eMarketType.OneStore:		datasForOneStore .Add( data.generalTypeCode, data );	break;
				}
			}

			// Sorting waits until every row is in place. Before this runs, the lists are in DAO
			// order and grade indexes do not follow generalTypeCode.
			foreach( Market market in markets.Values ) market.SortByGrade();
		}

		private Market GetMarket( eMarketType marketType )
		{
			Market market;
			return ( markets.TryGetValue( marketType, out market ) == true ) ? market : null;
		}

		#region Sub-Classes
		/// <summary>
		/// Holds one product's rows twice: datas for lookup by generalTypeCode and datasByGrade for
		/// positional access. Add fills both, so they keep the same size.
		/// </summary>
		internal sealed class Provider
		{
			internal readonly string productId;


			internal Provider( string productId )
			{
				this.productId = productId;
			}

			internal void Clear()
			{
				if( datasByGrade != null ) {
					datasByGrade.Clear();
				}

				if( datas != null ) {
					datas.Clear();
				}
			}

			internal void Add( DataShopPremiumPackage data )
			{
				// Debug.Assert only fires in builds with DEBUG defined. The check below it is what
				// returns early in other builds when the row is null.
				Debug.Assert( data != null );
				if( data == null ) {
					return;
				}

				datas.Add( data.generalTypeCode, data );
				datasByGrade.Add( data );
			}

			internal DataShopPremiumPackage GetByTypeCode( int typeCode )
			{
				DataShopPremiumPackage data;
				return ( datas.TryGetValue( typeCode, out data ) == true ) ? data : null;
			}

			internal DataShopPremiumPackage GetByGrade( int gradeIndex )
			{
				Debug.Assert( Utility.IsValidArrayIndex( gradeIndex, datasByGrade.Count ) );
				if( Utility.IsValidArrayIndex( gradeIndex, datasByGrade.Count ) == false ) {
					return null;
				}

				return datasByGrade[ gradeIndex ];
			}

			/// <summary>
			/// Finds the row with typeCode, locates it in the sorted list with IndexOf (a linear
			/// scan), and returns the row one position before it. The First check returns null
			/// early when the list is empty or typeCode is already the lowest.
			/// </summary>
			internal DataShopPremiumPackage GetPreviousByTypeCode( int typeCode )
			{
				if( First == null ) {
					return null;
				}
				if( First.generalTypeCode == typeCode ) {
					return null;
				}

				DataShopPremiumPackage data = GetByTypeCode( typeCode );
				Debug.Assert( data != null );
				if( data == null ) {
					return null;
				}

				int index = datasByGrade.IndexOf( data );
				Debug.Assert( Utility.IsValidArrayIndex( index, datasByGrade.Count ) );
				if( Utility.IsValidArrayIndex( index, datasByGrade.Count ) == false ) {
					return null;
				}

				int previousIndex = index - 1;
				Debug.Assert( Utility.IsValidArrayIndex( previousIndex, datasByGrade.Count ) );
				if( Utility.IsValidArrayIndex( previousIndex, datasByGrade.Count ) == false ) {
					return null;
				}

				return GetByGrade( previousIndex );
			}

			internal DataShopPremiumPackage GetPreviousByIndex( int gradeIndex )
			{
				if( First == null ) {
					return null;
				}

				Debug.Assert( Utility.IsValidArrayIndex( gradeIndex, datasByGrade.Count ) );
				if( Utility.IsValidArrayIndex( gradeIndex, datasByGrade.Count ) == false ) {
					return null;
				}

				int previousIndex = gradeIndex - 1;
				Debug.Assert( Utility.IsValidArrayIndex( previousIndex, datasByGrade.Count ) );
				if( Utility.IsValidArrayIndex( previousIndex, datasByGrade.Count ) == false ) {
					return null;
				}

				return GetByGrade( previousIndex );
			}

			/// <summary>
			/// Same as GetPreviousByTypeCode in the other direction. Here the Last check covers an
			/// empty list or typeCode already being the highest.
			/// </summary>
			internal DataShopPremiumPackage GetNextByTypeCode( int typeCode )
			{
				if( Last == null ) {
					return null;
				}
				if( Last.generalTypeCode == typeCode ) {
					return null;
				}

				DataShopPremiumPackage data = GetByTypeCode( typeCode );
				Debug.Assert( data != null );
				if( data == null ) {
					return null;
				}

				int index = datasByGrade.IndexOf( data );
				Debug.Assert( Utility.IsValidArrayIndex( index, datasByGrade.Count ) );
				if( Utility.IsValidArrayIndex( index, datasByGrade.Count ) == false ) {
					return null;
				}

				int nextIndex = index + 1;
				Debug.Assert( Utility.IsValidArrayIndex( nextIndex, datasByGrade.Count ) );
				if( Utility.IsValidArrayIndex( nextIndex, datasByGrade.Count ) == false ) {
					return null;
				}

				return GetByGrade( nextIndex );
			}

			internal DataShopPremiumPackage GetNextByIndex( int gradeIndex )
			{
				if( Last == null ) {
					return null;
				}

				Debug.Assert( Utility.IsValidArrayIndex( gradeIndex, datasByGrade.Count ) );
				if( Utility.IsValidArrayIndex( gradeIndex, datasByGrade.Count ) == false ) {
					return null;
				}

				int nextIndex = gradeIndex + 1;
				Debug.Assert( Utility.IsValidArrayIndex( nextIndex, datasByGrade.Count ) );
				if( Utility.IsValidArrayIndex( nextIndex, datasByGrade.Count ) == false ) {
					return null;
				}

				return GetByGrade( nextIndex );
			}

			/// <summary>
			/// GradeComparator orders rows by generalTypeCode, so after this sort a row's position
			/// and its type code rank agree.
			/// </summary>
			internal void SortByGrade()
			{
				datasByGrade.Sort( new GradeComparator() );
			}

			internal DataShopPremiumPackage First { get { return ( datasByGrade.Count > 0 ) ? datasByGrade[ 0 ] : null; } }
			internal DataShopPremiumPackage Last {
				get {
					if( datasByGrade.Count <= 0 ) {
						return null;
					}

					int lastIndex = Utility.IndexInt.Last( datasByGrade.Count );
					return datasByGrade[ lastIndex ];
				}
			}

			internal int Count { get { return datas.Count; } }


			Dictionary<int, DataShopPremiumPackage> datas = new Dictionary<int, DataShopPremiumPackage>();
			List<DataShopPremiumPackage> datasByGrade = new List<DataShopPremiumPackage>();


		}

		/// <summary>
		/// Groups the Providers of one store by productId. SetupDatas creates one Market per
		/// distinct market value it reads.
		/// </summary>
		internal sealed class Market
		{
			internal readonly eMarketType marketType = eMarketType.None;


			internal Market( eMarketType marketType )
			{
				this.marketType = marketType;
			}

			internal Provider this[ string productId ] { get { return Get( productId ); } }

			internal void Clear()
			{
				if( providers != null ) {
					foreach( KeyValuePair<string, Provider> pair in providers ) {
						if( pair.Value == null ) {
							continue;
						}

						pair.Value.Clear();
					}

					providers.Clear();
				}
			}

			internal void Add( Provider provider )
			{
				Debug.Assert( provider != null );
				if( provider == null ) {
					return;
				}

				// A second Provider with the same productId throws ArgumentException. SetupDatas
				// avoids this by calling Get before creating a Provider.
				providers.Add( provider.productId, provider );
			}

			internal Provider Get( string productId )
			{
				Provider provider;
				return ( providers.TryGetValue( productId, out provider ) == true ) ? provider : null;
			}

			internal void SortByGrade()
			{
				foreach( KeyValuePair<string, Provider> pair in providers ) {
					Provider provider = pair.Value;
					Debug.Assert( provider != null );
					if( provider == null ) {
						continue;
					}

					provider.SortByGrade();
				}
			}


			Dictionary<string, Provider> providers = new Dictionary<string, Provider>();

		}

		/// <summary>
		/// Orders rows by ascending generalTypeCode. A null argument would throw here, which
		/// Provider.Add prevents by skipping null rows.
		/// </summary>
		private sealed class GradeComparator : IComparer<DataShopPremiumPackage>
		{
			public int Compare( DataShopPremiumPackage x, DataShopPremiumPackage y )
			{
				return x.generalTypeCode.CompareTo( y.generalTypeCode );
			}
		}
		#endregion


		private long version = 0L;
		/// <summary>
		/// Flat per-store indexes used by Get(eMarketType, int). Every row stored here is also
		/// stored in the markets tree.
		/// </summary>
		private Dictionary<int, DataShopPremiumPackage> datasForPlayStore = new Dictionary<int, DataShopPremiumPackage>();
		private Dictionary<int, DataShopPremiumPackage> datasForAppStore = new Dictionary<int, DataShopPremiumPackage>();
		private Dictionary<int, DataShopPremiumPackage> datasForOneStore = new Dictionary<int, DataShopPremiumPackage>();
		private Dictionary<eMarketType, Market> markets = new Dictionary<eMarketType, Market>();


	}
}
