/*
 * Holds standard monster status rows keyed by level, loaded from the configuration DAO in
 * SetupDatas; Get returns the row for a level, or null when no row has that level.
 */
using System.Collections.Generic;

using PelveBex.EvilOfDarkness.Database.Configuration;

namespace PelveBex.EvilOfDarkness.Server.Configuration
{
    public sealed class MonsterStandardStatusTable : GameDatascriptTable
    {

        Dictionary<int, DataMonsterStandardStatus> datas = new Dictionary<int, DataMonsterStandardStatus>();

        long version = 0;

        public MonsterStandardStatusTable(long version)
            : base()
        {
            this.version = version;
        }
        public DataMonsterStandardStatus Get(int level)
        {
            DataMonsterStandardStatus ret;

            return datas.TryGetValue(level, out ret) ? ret : null;
        }

        public override bool IsSameVersion(long version)
        {
            return this.version == version;
        }
        protected override void SetupDatas()
        {
            IList<DataMonsterStandardStatus> loadDatas = configurationDao.gameDatascriptDao.GetDataMonsterStandardStatuses();

            foreach (DataMonsterStandardStatus data in loadDatas)
            {
                // Keyed by level, so each level may appear only once; a repeat makes
                // Dictionary.Add throw and ends the load.
                datas.Add(data.level, data);
            }
        }
    }
}
