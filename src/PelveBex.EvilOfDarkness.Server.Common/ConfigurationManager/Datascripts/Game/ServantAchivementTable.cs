/*
 * Loads servant achievement rows and indexes each one twice, by generalTypeCode and by summon
 * grade, so callers can find a row either way. Both lookups return null for unknown keys. Null
 * rows are skipped while loading.
 */
using System.Collections.Generic;
using System.Diagnostics;
using PelveBex.EvilOfDarkness.Database.Configuration;
using TableEnum;

namespace PelveBex.EvilOfDarkness.Server.Configuration
{
    public sealed class ServantAchivementTable : GameDatascriptTable
    {
        private Dictionary<int, DataServantAchievement> datas = new Dictionary<int, DataServantAchievement>();
        /// <summary>
        /// One row per summon grade; the grade comes from casting the row's summonGrade to
        /// eSummonGrade.
        /// </summary>
        private Dictionary<eSummonGrade, DataServantAchievement> datasByGrade = new Dictionary<eSummonGrade, DataServantAchievement>();
        private long version = 0;


        // Functions
        //--

        public ServantAchivementTable(long version)
        {
            this.version = version;
        }

        /// <summary>
        /// Null for an unknown generalTypeCode.
        /// </summary>
        public DataServantAchievement Get(int generalTypeCode)
        {
            DataServantAchievement data;
            return datas.TryGetValue(generalTypeCode, out data) ? data : null;
        }

        /// <summary>
        /// Null when no row has that summon grade.
        /// </summary>
        public DataServantAchievement GetByGrade(eSummonGrade grade)
        {
            DataServantAchievement data;
            return datasByGrade.TryGetValue(grade, out data) ? data : null;
        }

        public override bool IsSameVersion(long version)
        {
            return this.version == version;
        }

        /// <summary>
        /// Each row must have a unique generalTypeCode and a unique summonGrade; either duplicate
        /// throws from Add and stops the load.
        /// </summary>
        protected override void SetupDatas()
        {
            var enumerable = configurationDao.gameDatascriptDao.ServantAchievementTables;
            foreach (var data in enumerable)
            {
                Debug.Assert(data != null);
                if (data == null)
                    continue;

                datas.Add(data.generalTypeCode, data);
                datasByGrade.Add((eSummonGrade)data.summonGrade, data);
            }
        }
    }
}
