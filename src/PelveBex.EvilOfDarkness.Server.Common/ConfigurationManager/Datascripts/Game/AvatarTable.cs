/*
 * Loads avatar rows once through the inherited DAO and serves them by avatar index. An unknown
 * index returns null.
 */
using System.Collections.Generic;
using PelveBex.EvilOfDarkness.Database.Configuration;


namespace PelveBex.EvilOfDarkness.Server.Configuration
{
	/// <summary>
	/// 자랑하기 아바타 테이블
	/// </summary>
	public sealed class AvatarTable : GameDatascriptTable
	{
		/// <summary>
		/// Keyed by avatarIndex as read from each row.
		/// </summary>
		private Dictionary<int, DataAvatar> datas = new Dictionary<int, DataAvatar>();	// <index, table>
		private long version = 0L;		// 데이타 버전

		public AvatarTable(long version)
		{
			this.version = version;
		}

		public DataAvatar GetDataAvatar(int avatarIndex)
		{
			if (!this.datas.ContainsKey(avatarIndex))
				return null;

			return this.datas[avatarIndex];
		}

		public override bool IsSameVersion(long version)
		{
			return (this.version == version);
		}

		protected override void SetupDatas()
		{
			IList<DataAvatar> dataList = this.configurationDao.gameDatascriptDao.GetDataAvatars();
			foreach (DataAvatar data in dataList)
			{
				// A repeated avatarIndex throws ArgumentException and stops loading.
				this.datas.Add(data.avatarIndex, data);
			}
		}
	}
}
