/*
 * Caches party server rows from the configuration DAO, keyed by serverId. The rows are filled once
 * when the base constructor runs SetupDatas and can be looked up by id or copied out.
 */
using System.Linq;
using System.Collections.Generic;

using PelveBex.EvilOfDarkness.Database.Configuration;

namespace PelveBex.EvilOfDarkness.Server.Configuration.ServiceData
{
    public sealed class PartyServerTable : ServiceDatascriptTable
    {
        Dictionary<ushort, TablePartyServer> datas = new Dictionary<ushort, TablePartyServer>();

        public PartyServerTable(ConfigurationDao configurationDao)
            : base(configurationDao)
        { }

        public override void Clear()
        {
            // Empties the dictionary but keeps the instance, so Get then returns null for every
            // id.
            if (this.datas != null)
                this.datas.Clear();
        }

        public TablePartyServer Get(ushort serverId)
        {
            TablePartyServer data;
            return this.datas.TryGetValue(serverId, out data) ? data : null;
        }

        public TablePartyServer[] Datas
        {
            get
            {
                // Null when nothing was loaded; a non-empty result is a fresh copy of the values.
                return this.datas.Count > 0 ? this.datas.Values.ToArray() : null;
            }
        }

        protected override void SetupDatas()
        {
            var tables = configurationDao.partyServerDao.Select();
            if (tables == null)
                return;

            foreach (var table in tables)
                this.datas.Add(table.serverId, table);
        }
    }
}
