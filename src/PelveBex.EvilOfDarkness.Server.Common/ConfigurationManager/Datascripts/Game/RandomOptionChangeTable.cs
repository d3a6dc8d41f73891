/*
 * Loads random option change rows from the configuration DAO, keys them by optionRandomGroupId and
 * returns a row by that id or null; IsSameVersion compares against the version given at
 * construction.
 */
using System.Collections.Generic;
using PelveBex.EvilOfDarkness.Database.Configuration;
using TableEnum;

namespace PelveBex.EvilOfDarkness.Server.Configuration
{
	public sealed class RandomOptionChangeTable : GameDatascriptTable
	{
		private Dictionary<long, DataRandomOptionChange> datas = new Dictionary<long, DataRandomOptionChange>();
		private long version = 0;
		
		public RandomOptionChangeTable(long version)
		{
			this.version = version;
		}

		/// <summary>
		/// Returns null when no row has this group id.
		/// </summary>
		public DataRandomOptionChange GetDataRandomOptionChange(long optionRandomGroupId)
		{
			if (!datas.ContainsKey(optionRandomGroupId))
			{
				return null;
			}
			return datas[optionRandomGroupId];
		}

		public override bool IsSameVersion(long version)
		{
			return this.version == version;
		}

		/// <summary>
		/// One row per optionRandomGroupId is required; a repeated id throws from Add during
		/// loading.
		/// </summary>
		protected override void SetupDatas()
		{
			IList<DataRandomOptionChange> enumerable = configurationDao.gameDatascriptDao.GetDataRandomOptionChanges();
			foreach (DataRandomOptionChange data in enumerable)
			{
                datas.Add(data.optionRandomGroupId, data);
			}
		}
	}
}
