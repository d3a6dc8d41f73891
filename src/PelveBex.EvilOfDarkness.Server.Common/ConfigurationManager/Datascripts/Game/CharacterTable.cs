/*
 * Loads character rows once through the inherited DAO and serves them by general type code. An
 * unknown code returns null.
 */
using System.Collections.Generic;
using PelveBex.EvilOfDarkness.Database.Configuration;


namespace PelveBex.EvilOfDarkness.Server.Configuration
{
	/// <summary>
	/// 캐릭터 테이블
	/// </summary>
	public sealed class CharacterTable : GameDatascriptTable
	{
		/// <summary>
		/// Keyed by generalTypeCode as read from each row.
		/// </summary>
		private Dictionary<int, DataCharacter> datas = new Dictionary<int, DataCharacter>();	// <genenralTypeCode, info>
		private long version = 0L;		// 데이타 버전

		public CharacterTable(long version)
		{
			this.version = version;
		}

		/// <summary>
		/// 캐릭터 데이터
		/// </summary>
		public DataCharacter GetDataCharacter(int generalTypeCode)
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
			IList<DataCharacter> dataList = this.configurationDao.gameDatascriptDao.GetDataCharacters();
			foreach (DataCharacter data in dataList)
			{
				// A repeated generalTypeCode throws ArgumentException and stops loading.
				this.datas.Add(data.generalTypeCode, data);
			}
		}
	}

}
