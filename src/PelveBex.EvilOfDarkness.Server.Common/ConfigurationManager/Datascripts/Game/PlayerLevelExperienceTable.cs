/*
 * Loads player level experience rows into a map keyed by level and into a list sorted by level.
 * Get finds a level directly, while FirstLevel and LastLevel read the lowest and highest entries
 * of the list. SetupDatas fills both structures, then sorts the list once after all rows are in.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using PelveBex.EvilOfDarkness.Database.Configuration;

namespace PelveBex.EvilOfDarkness.Server.Configuration
{
    public sealed class PlayerLevelExperienceTable : GameDatascriptTable
    {
        Dictionary<int, DataPlayerLevelExperience> datas = new Dictionary<int, DataPlayerLevelExperience>();
        /// <summary>
        /// Sorted ascending by level after loading; position 0 holds the lowest level.
        /// </summary>
        List<DataPlayerLevelExperience> datasByLevel = new List<DataPlayerLevelExperience>();

        long version = 0;

        public PlayerLevelExperienceTable(long version)
            : base()
        {
            this.version = version;
        }

        public DataPlayerLevelExperience Get(int level)
        {
            DataPlayerLevelExperience ret;

            return datas.TryGetValue(level, out ret) ? ret : null;
        }

        public DataPlayerLevelExperience FirstLevel
        {
            get
            {
                // Null when no rows are loaded.
                return datasByLevel.Count > 0 ? datasByLevel[0] : null;
            }
        }
        public DataPlayerLevelExperience LastLevel
        {
            get
            {
                return datasByLevel.Count > 0 ? datasByLevel[Utility.IndexInt.Last(datasByLevel.Count)] : null;
            }
        }

        public override bool IsSameVersion(long version)
        {
            return this.version == version;
        }
        protected override void SetupDatas()
        {
            IList<DataPlayerLevelExperience> loadDatas = configurationDao.gameDatascriptDao.GetDataPlayerLevelExperiences();

            foreach (DataPlayerLevelExperience data in loadDatas)
            {
                datas.Add(data.level, data);
                // Rows are added in load order, and the sort below puts them in level order; for
                // example, rows loaded as levels 3, 1, 2 end up 1, 2, 3.
                datasByLevel.Add(data);
            }

            datasByLevel.Sort(new LevelComparer());
        }

        private sealed class LevelComparer : IComparer<DataPlayerLevelExperience>
        {
            /// <summary>
            /// Compares level only; two rows with an equal level cannot both reach the list,
            /// because the map Add above throws first.
            /// </summary>
            public int Compare(DataPlayerLevelExperience x, DataPlayerLevelExperience y)
            {
                return x.level.CompareTo(y.level);
            }
        }
    }
}
