/*
 * Loads every default-value row once through the game datascript DAO into a dictionary keyed by
 * generalTypeCode, and answers lookups by that code with the row or null.
 */
using System.Collections.Generic;
using PelveBex.EvilOfDarkness.Database.Configuration;



namespace PelveBex.EvilOfDarkness.Server.Configuration
{
	public sealed class DefaultValueTable : GameDatascriptTable
	{
		Dictionary<int, DataDefaultValue> datas = new Dictionary<int, DataDefaultValue>();
		long version = 0;


		public DefaultValueTable(long version)
		{
			this.version = version;
		}


		public DataDefaultValue Get(int generalTypeCode)
		{
			DataDefaultValue defaultValue;
			return datas.TryGetValue(generalTypeCode, out defaultValue) ? defaultValue : null;
		}


		public override bool IsSameVersion(long version)
		{
			return this.version == version;
		}


		protected override void SetupDatas()
		{
			IList<DataDefaultValue> list = configurationDao.gameDatascriptDao.GetDataDefaultValues();
			foreach (DataDefaultValue each in list)
			{
				// Dictionary.Add throws on a repeated generalTypeCode, so one duplicate row stops
				// the whole table from loading.
				datas.Add(each.generalTypeCode, each);
			}
		}
	}
}
