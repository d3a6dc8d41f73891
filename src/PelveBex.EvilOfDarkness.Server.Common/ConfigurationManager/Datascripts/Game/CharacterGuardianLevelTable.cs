/*
 * Loads guardian level rows once through the inherited DAO into two views: a dictionary for direct
 * lookup by level, and a list sorted by level. FirstLevel and LastLevel read the ends of that
 * list, and both return null when nothing was loaded.
 */
using System.Collections.Generic;
using PelveBex.EvilOfDarkness.Database.Configuration;


namespace PelveBex.EvilOfDarkness.Server.Configuration
{
	/// <summary>
	/// 캐릭터 가디언레벨 테이블
	/// </summary>
	public sealed class CharacterGuardianLevelTable : GameDatascriptTable
	{
		#region [클래스] - 레벨 비교
		/// <summary>
		/// 가디언레벨 정렬 비교
		/// </summary>
		private sealed class LevelComparer : IComparer<DataCharacterGuardianLevel>
		{
			/// <summary>
			/// Orders rows in ascending guardianlevel, so for levels 3, 1 and 2 the list becomes 1,
			/// 2, 3.
			/// </summary>
			public int Compare(DataCharacterGuardianLevel x, DataCharacterGuardianLevel y)
			{
				return x.guardianlevel.CompareTo(y.guardianlevel);
			}
		}
		#endregion


		/// <summary>
		/// Keyed by guardianlevel. Because Add rejects duplicates, each level appears at most once,
		/// which also makes the sorted order unambiguous.
		/// </summary>
		private Dictionary<int, DataCharacterGuardianLevel> datas = new Dictionary<int, DataCharacterGuardianLevel>();		// < guardianLevel, info>
		/// <summary>
		/// Holds the same rows as datas, reordered by level once loading finishes.
		/// </summary>
		private List<DataCharacterGuardianLevel> datasByLevel = new List<DataCharacterGuardianLevel>();					// 레벨로 정렬한 UP 데이타 (Sort()) (같은 Index == < .old, .New >)
		private long version = 0L;																							// 데이타 버전

		public CharacterGuardianLevelTable(long version)
		{
			this.version = version;
		}

		/// <summary>
		/// 캐릭터 가디언 레벨 데이터
		/// </summary>
		public DataCharacterGuardianLevel Get(int guardianLevel)
		{
			DataCharacterGuardianLevel info;
			return (this.datas.TryGetValue(guardianLevel, out info)) ? info : null;
		}

		public DataCharacterGuardianLevel FirstLevel
		{
			// The lowest loaded level, not necessarily level 1.
			get { return (this.datasByLevel.Count > 0) ? this.datasByLevel[0] : null; }
		}

		public DataCharacterGuardianLevel LastLevel
		{
			get
			{
				if (this.datasByLevel.Count <= 0)
					return null;

				// The highest loaded level; the index comes from Utility.IndexInt.Last on the list
				// count.
				int lastIndex = Utility.IndexInt.Last(this.datasByLevel.Count);
				return this.datasByLevel[lastIndex];
			}
		}

		public override bool IsSameVersion(long version)
		{
			return (this.version == version);
		}

		protected override void SetupDatas()
		{
			IList<DataCharacterGuardianLevel> dataList = this.configurationDao.gameDatascriptDao.GetDataCharacterGuardianLevels();
			foreach (DataCharacterGuardianLevel data in dataList)
			{
				this.datas.Add(data.guardianlevel, data);
				this.datasByLevel.Add(data);
			}

			// Sorting runs after every row is added, because the rows arrive in DAO order.
			this.datasByLevel.Sort(new LevelComparer());
		}
	}

}
