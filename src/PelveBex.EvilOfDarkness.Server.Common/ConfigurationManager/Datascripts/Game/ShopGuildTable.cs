/*
 * Loads shop guild rows once through the inherited DAO and serves them by general type code. Null
 * rows are skipped, and an unknown code returns null.
 */
using PelveBex.EvilOfDarkness.Database.Configuration;
using System.Collections.Generic;
using System.Diagnostics;

namespace PelveBex.EvilOfDarkness.Server.Configuration
{
	// 상점(모험길드) 테이블
	public sealed class ShopGuildTable : GameDatascriptTable
	{
		/// <summary>
		/// Keyed by generalTypeCode as read from each row.
		/// </summary>
		private Dictionary<int, DataShopGuild> datas = new Dictionary<int, DataShopGuild>();	// <genenralTypeCode, info>
		private long version = 0L;		// 데이타 버전

		public ShopGuildTable(long version)
		{
			this.version = version;
		}

		/// <summary>
		/// 상점(모험길드) 데이터
		/// </summary>
		public DataShopGuild Get(int typeCode)
		{
			DataShopGuild info;
			return (this.datas.TryGetValue(typeCode, out info)) ? info : null;
		}

		public override bool IsSameVersion(long version)
		{
			return (this.version == version);
		}

		protected override void SetupDatas()
		{
			IList<DataShopGuild> dataList = this.configurationDao.gameDatascriptDao.GetDataShopGuilds();
			foreach (DataShopGuild data in dataList)
			{
				Debug.Assert(data != null);
				// Null rows fail the assert in debug builds, but in release builds they are
				// skipped instead of stopping the load.
				if (data == null)
					continue;

				// A repeated generalTypeCode still throws ArgumentException.
				this.datas.Add(data.generalTypeCode, data);
			}
		}
	}

}
