/*
 * Indexes consume item rows by resultItemId and returns one row or null.
 */
using PelveBex.EvilOfDarkness.Database.Configuration;
using PelveBex.EvilOfDarkness.Protocol.Common.Data;
using System.Collections.Generic;

namespace PelveBex.EvilOfDarkness.Server.Configuration
{
	public sealed class ConsumeItemTable : GameDatascriptTable
	{
		private Dictionary<int, DataConsumeItem> datas = new Dictionary<int, DataConsumeItem>();
        private long version = 0;

        public ConsumeItemTable(long version)
        {
            this.version = version;
        }
		
		/// <summary>
		/// The key matched here is the row's resultItemId; an absent key returns null.
		/// </summary>
		public DataConsumeItem Get(int potionGtc)
		{
			if(!datas.ContainsKey(potionGtc))
			{
				return null;
			}
			return datas[potionGtc];
		}
		
		public override bool IsSameVersion(long version)
        {
            return this.version == version;
        }
		
        protected override void SetupDatas()
        {
            IList<DataConsumeItem> ret = configurationDao.gameDatascriptDao.GetDataConsumeItems();
			foreach(DataConsumeItem d in ret)
			{
				// Rows must have unique resultItemId values, since Dictionary.Add throws on a
				// repeat.
				datas.Add(d.resultItemId, d);
			}
        }
	}
}
