/*
 * Caches ranking server rows from the configuration DAO, keyed by serverId. The rows are loaded
 * once during construction, with lookup by id and a copy of all rows.
 */
using System.Linq;
using System.Collections.Generic;

using PelveBex.EvilOfDarkness.Database.Configuration;

namespace PelveBex.EvilOfDarkness.Server.Configuration.ServiceData
{
    public sealed class RankingServerTable : ServiceDatascriptTable
    {
        Dictionary<ushort, TableRankingServer> datas = new Dictionary<ushort, TableRankingServer>();

        public RankingServerTable(ConfigurationDao configurationDao)
            : base(configurationDao)
        { }

        public override void Clear()
        {
            if (this.datas != null)
                this.datas.Clear();
        }

        public TableRankingServer Get(ushort serverId)
        {
            TableRankingServer data;
            // Returns null for an id that has no row, or for any id after Clear.
            return this.datas.TryGetValue(serverId, out data) ? data : null;
        }

        public TableRankingServer[] Datas
        {
            get
            {
                // Returns null rather than an empty array when no rows exist; otherwise a new
                // array on each read.
                return this.datas.Count > 0 ? this.datas.Values.ToArray() : null;
            }
        }

        protected override void SetupDatas()
        {
            var tables = configurationDao.rankingServerDao.Select();
            if (tables == null)
                return;

            foreach (var table in tables)
                this.datas.Add(table.serverId, table);
        }
    }
}
