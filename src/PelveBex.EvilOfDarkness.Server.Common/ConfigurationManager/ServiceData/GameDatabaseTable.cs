/*
 * Caches game database rows from the configuration DAO, keyed by databaseId. The rows are filled
 * once during construction, with lookup by id and a copy of all rows.
 */
using System.Linq;
using System.Collections.Generic;

using PelveBex.EvilOfDarkness.Database.Configuration;

namespace PelveBex.EvilOfDarkness.Server.Configuration.ServiceData
{
    /// Database가 별도로 존재하는 경우 해당 정보를 저장하는 테이블입니다.
    /// 
    /// 
    public sealed class GameDatabaseTable : ServiceDatascriptTable
    {
        Dictionary<byte, TableGameDatabase> datas = new Dictionary<byte, TableGameDatabase>();

        public GameDatabaseTable(ConfigurationDao configurationDao)
            : base(configurationDao)
        { }

        public override void Clear()
        {
            if (this.datas != null)
                this.datas.Clear();
        }

        public TableGameDatabase Get(byte serverId)
        {
            TableGameDatabase data;
            // The serverId argument is matched against databaseId values, the key used in
            // SetupDatas.
            return this.datas.TryGetValue(serverId, out data) ? data : null;
        }

        public TableGameDatabase[] Datas
        {
            get
            {
                // Null when nothing was loaded; otherwise a new array of all rows.
                return this.datas.Count > 0 ? this.datas.Values.ToArray() : null;
            }
        }

        protected override void SetupDatas()
        {
            var tables = configurationDao.gameDatabaseDao.Select();
            if (tables == null)
                return;

            foreach (var table in tables)
                this.datas.Add(table.databaseId, table);
        }
    }
}
