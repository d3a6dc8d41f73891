/*
 * Loads rows once through the inherited DAO and serves them by general type code. An unknown code
 * returns null.
 */
using System.Collections.Generic;
using PelveBex.EvilOfDarkness.Database.Configuration;


namespace PelveBex.EvilOfDarkness.Server.Configuration
{
	/// <summary>
	/// 보자 테이블
	/// </summary>
	public sealed class BombbitTable : GameDatascriptTable
	{
		/// <summary>
		/// Keyed by generalTypeCode as read from each row.
		/// </summary>
		private Dictionary<int, DataBombbit> datas = new Dictionary<int, DataBombbit>();	// <genenralTypeCode, info>
		private long version = 0L;		// 데이타 버전

		public BombbitTable(long version)
		{
			this.version = version;
		}

		public DataBombbit GetDataBombbit(int generalTypeCode)
		{
			if (!this.datas.ContainsKey(generalTypeCode))
			{
				return null;
			}

			return this.datas[generalTypeCode];
		}

		public override bool IsSameVersion(long version)
		{
			return (this.version == version);
		}

		protected override void SetupDatas()
		{
			IList<DataBombbit> dataList = this.configurationDao.gameDatascriptDao.GetDataBombbits();
			foreach (DataBombbit data in dataList)
			{
				// A repeated generalTypeCode throws ArgumentException and stops loading.
				this.datas.Add(data.generalTypeCode, data);
			}
		}
	}

}
