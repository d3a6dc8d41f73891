/*
 * Holds monster spawn rows keyed by general type code, filled from the configuration DAO in
 * SetupDatas; GetDataMonsterSpawn returns null for a code with no row.
 */
using System.Collections.Generic;

using PelveBex.EvilOfDarkness.Database.Configuration;

namespace PelveBex.EvilOfDarkness.Server.Configuration
{
    public sealed class MonsterSpawnTable : GameDatascriptTable
    {
        Dictionary<int, DataMonsterSpawn> datas = new Dictionary<int, DataMonsterSpawn>();

        long version = 0;

        public MonsterSpawnTable(long version)
            : base()
        {
            this.version = version;
        }

        public DataMonsterSpawn GetDataMonsterSpawn(int generalTypeCode)
        {
            if (!datas.ContainsKey(generalTypeCode))
            {
                return null;
            }

            return datas[generalTypeCode];
        }

        public override bool IsSameVersion(long version)
        {
            return this.version == version;
        }
        protected override void SetupDatas()
        {
            IList<DataMonsterSpawn> loadDatas = configurationDao.gameDatascriptDao.GetDataMonsterSpawns();

            foreach (DataMonsterSpawn data in loadDatas)
            {
                // Dictionary.Add throws on a repeated general type code, which stops the load at
                // that row.
                datas.Add(data.generalTypeCode, data);
            }
        }
    }
}
