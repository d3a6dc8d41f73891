/*
 * Loads avatar set rows once through the inherited DAO and serves them by avatar set index. An
 * unknown index returns null.
 */
using System.Collections.Generic;
using PelveBex.EvilOfDarkness.Database.Configuration;


namespace PelveBex.EvilOfDarkness.Server.Configuration
{
	/// <summary>
	/// 자랑하기 아바타 세트 테이블
	/// </summary>
	public sealed class AvatarSetTable : GameDatascriptTable
	{
		/// <summary>
		/// Keyed by avatarSetIndex as read from each row.
		/// </summary>
		private Dictionary<int, DataAvatarSet> datas = new Dictionary<int, DataAvatarSet>();	// <index, table>
		private long version = 0L;		// 데이타 버전

		public AvatarSetTable(long version)
		{
			this.version = version;
		}

		public DataAvatarSet GetDataAvatarSet(int avatarSetIndex)
		{
			if (!this.datas.ContainsKey(avatarSetIndex))
			{
				return null;
			}

			return this.datas[avatarSetIndex];
		}

		public override bool IsSameVersion(long version)
		{
			return (this.version == version);
		}

		protected override void SetupDatas()
		{
			IList<DataAvatarSet> dataList = this.configurationDao.gameDatascriptDao.GetDataAvatarSets();
			foreach (DataAvatarSet data in dataList)
			{
				// A repeated avatarSetIndex throws ArgumentException and stops loading.
				this.datas.Add(data.avatarSetIndex, data);
			}
		}
	}
}
