/*
 * Caches occupation war server rows from the configuration DAO, keyed by serverId. The rows are
 * loaded once during construction and can be looked up by id or copied out all together.
 */
using System.Linq;
using System.Collections.Generic;

using PelveBex.EvilOfDarkness.Database.Configuration;

namespace PelveBex.EvilOfDarkness.Server.Configuration.ServiceData
{
    public sealed class OccupationWarServerTable : ServiceDatascriptTable
    {
        Dictionary<ushort, TableOccupationWarServer> datas = new Dictionary<ushort, TableOccupationWarServer>();

        public OccupationWarServerTable(ConfigurationDao configurationDao)
            : base(configurationDao)
        { }

        public override void Clear()
        {
            if (this.datas != null)
                this.datas.Clear();
        }

        public TableOccupationWarServer Get(ushort serverId)
        {
            TableOccupationWarServer data;
            return this.datas.TryGetValue(serverId, out data) ? data : null;
        }

        public TableOccupationWarServer[] Datas
        {
            get
            {
                // Null, not an empty array, when no rows were loaded; otherwise a new array on
                // each call.
                return this.datas.Count > 0 ? this.datas.Values.ToArray() : null;
            }
        }

        protected override void SetupDatas()
        {
            var tables = configurationDao.occupationWarServerDao.Select();
            if (tables == null)
                return;

            foreach (var table in tables)
                this.datas.Add(table.serverId, table);
        }
    }
}
