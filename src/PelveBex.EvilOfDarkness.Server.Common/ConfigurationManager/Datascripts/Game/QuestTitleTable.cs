/*
 * Loads quest title rows from the configuration DAO into a map sorted by generalTypeCode and
 * returns one row by code, or null when the code is unknown.
 */
using System.Collections.Generic;
using PelveBex.EvilOfDarkness.Database.Configuration;
using TableEnum;

namespace PelveBex.EvilOfDarkness.Server.Configuration
{
	public sealed class QuestTitleTable : GameDatascriptTable
	{
		/// <summary>
		/// Keyed by generalTypeCode.
		/// </summary>
		private SortedDictionary<int, DataQuestTitleInfo> datas = new SortedDictionary<int, DataQuestTitleInfo>();
		private long version = 0;
		
		public QuestTitleTable(long version)
		{
			this.version = version;
		}

		/// <summary>
		/// Two lookups, ContainsKey then the indexer; returns null for an unknown code.
		/// </summary>
		public DataQuestTitleInfo Get(int generalTypeCode)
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
		/// Dictionary Add throws if two rows share a generalTypeCode, so codes must be unique in
		/// the source.
		/// </summary>
		protected override void SetupDatas()
		{
			IList<DataQuestTitleInfo> enumerable = configurationDao.gameDatascriptDao.GetDataQuestTitleInfos();
			foreach (DataQuestTitleInfo data in enumerable)
			{
				datas.Add(data.generalTypeCode, data);
			}
		}
	}
}
