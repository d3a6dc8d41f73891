/*
 * Loads servant level-up status rows from the configuration DAO into a map keyed by
 * generalTypeCode and returns a row by code or null.
 */
using System.Collections.Generic;
using PelveBex.EvilOfDarkness.Database.Configuration;
using TableEnum;

namespace PelveBex.EvilOfDarkness.Server.Configuration
{
	public sealed class ServantLevelupStatusTable : GameDatascriptTable
	{
		private Dictionary<int, DataServantLevelUpStatus> datas = new Dictionary<int, DataServantLevelUpStatus>();
		private long version = 0;
		
		public ServantLevelupStatusTable(long version)
		{
			this.version = version;
		}

		/// <summary>
		/// Null for an unknown code.
		/// </summary>
		public DataServantLevelUpStatus GetDataServantLevelUPStatus(int generalTypeCode)
		{
			if (!datas.ContainsKey(generalTypeCode))
			{
				return null;
			}
			return datas[generalTypeCode];
		}


		public override bool IsSameVersion(long version)
		{
			return this.version == version;
		}
		
		/// <summary>
		/// Codes must be unique; Add throws on a repeat.
		/// </summary>
		protected override void SetupDatas()
		{
			IList<DataServantLevelUpStatus> enumerable = configurationDao.gameDatascriptDao.GetDataServantLevelUPStatuses();
			foreach (DataServantLevelUpStatus data in enumerable)
			{
			    datas.Add(data.generalTypeCode, data);
			}
		}
	}
}
