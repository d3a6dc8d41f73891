/*
 * Holds monster rows keyed by general type code, loaded by SetupDatas from the configuration DAO;
 * GetDataMonster returns null for a code with no row.
 */
using System.Collections.Generic;

using PelveBex.EvilOfDarkness.Database.Configuration;

namespace PelveBex.EvilOfDarkness.Server.Configuration
{
    public sealed class MonsterTable : GameDatascriptTable
    {
        Dictionary<int, DataMonster> datas = new Dictionary<int, DataMonster>();

        long version = 0;

        public MonsterTable(long version)
            : base()
        {
            this.version = version;
        }

        public DataMonster GetDataMonster(int generalTypeCode)
        {
            DataMonster ret;

            return datas.TryGetValue(generalTypeCode, out ret) ? ret : null;
        }

        public override bool IsSameVersion(long version)
        {
            return this.version == version;
        }
        protected override void SetupDatas()
        {
            IList<DataMonster> loadDatas = configurationDao.gameDatascriptDao.GetDataMonsters();

            foreach (DataMonster data in loadDatas)
            {
                // A duplicate general type code makes Dictionary.Add throw and stops the remaining
                // rows from loading.
                datas.Add(data.generalTypeCode, data);
            }
        }
    }
}
