/*
 * Caches chatting server rows from the configuration DAO, keyed by serverId. The rows are loaded
 * once, when the base constructor calls SetupDatas, and can be looked up by id or read all
 * together.
 */
using System.Linq;
using System.Collections.Generic;

using PelveBex.EvilOfDarkness.Database.Configuration;

namespace PelveBex.EvilOfDarkness.Server.Configuration.ServiceData
{
    public sealed class ChattingServerTable : ServiceDatascriptTable
    {
        Dictionary<ushort, TableChattingServer> datas = new Dictionary<ushort, TableChattingServer>();

        public ChattingServerTable(ConfigurationDao configurationDao)
            : base(configurationDao)
        { }

        public override void Clear()
        {
            if (this.datas != null)
                this.datas.Clear();
        }

        public TableChattingServer Get(ushort serverId)
        {
            TableChattingServer data;
            return this.datas.TryGetValue(serverId, out data) ? data : null;
        }

        public TableChattingServer[] Datas
        {
            get
            {
                // Returns null rather than an empty array when no rows were loaded; otherwise it
                // returns a new array copied from the dictionary values.
                return this.datas.Count > 0 ? this.datas.Values.ToArray() : null;
            }
        }

        protected override void SetupDatas()
        {
            var tables = configurationDao.chattingServerDao.Select();
            if (tables == null)
                return;

            foreach (var table in tables)
                this.datas.Add(table.serverId, table);
        }
    }

}
