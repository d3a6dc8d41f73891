/*
 * Indexes craft item rows by craftId; Get returns the row or null.
 */
using PelveBex.EvilOfDarkness.Database.Configuration;
using PelveBex.EvilOfDarkness.Protocol.Common.Data;
using System.Collections.Generic;

namespace PelveBex.EvilOfDarkness.Server.Configuration
{
	public sealed class CraftItemTable : GameDatascriptTable
	{
		private Dictionary<int, DataCraftItem> datas = new Dictionary<int, DataCraftItem>();
        private long version = 0;

        public CraftItemTable(long version)
        {
            this.version = version;
        }
		
		public DataCraftItem Get(int craftId)
		{
			DataCraftItem r = null;
			datas.TryGetValue(craftId, out r);
			return r;
		}
		
		public override bool IsSameVersion(long version)
        {
            return this.version == version;
        }
		
        protected override void SetupDatas()
        {
            // The local list hides the field of the same name, so the field must be written as
            // this.datas. A repeated craftId throws ArgumentException.
            IList<DataCraftItem> datas = configurationDao.gameDatascriptDao.GetDataCraftItems();
			foreach(var craftItem in datas) this.datas.Add(craftItem.craftId, craftItem);
        }
	}
}
