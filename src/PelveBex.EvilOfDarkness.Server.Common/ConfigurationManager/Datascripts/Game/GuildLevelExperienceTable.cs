/*
 * Keeps the guild level experience rows twice: in a dictionary for lookup by level, and in a list
 * sorted by ascending level so FirstLevel and LastLevel can read its ends directly. SetupDatas
 * builds both together, skipping null rows, and sorts the list afterwards; until it runs both are
 * empty. The constructor only stores the version that IsSameVersion compares.
 */
using System.Collections.Generic;
using System.Diagnostics;

using PelveBex.EvilOfDarkness.Database.Configuration;
using PelveBex.Utility;


namespace PelveBex.EvilOfDarkness.Server.Configuration
{
    /// <summary>
    /// GuildLevelExperienceTable
    /// </summary>
    public sealed class GuildLevelExperienceTable : GameDatascriptTable
    {
        #region sub classes

        /// <summary>
        /// LevelComparer
        /// </summary>
        public sealed class LevelComparer : IComparer<DataGuildLevelExperience>
        {
            /// <summary>
            /// Orders by level ascending; both arguments must be non-null, which SetupDatas ensures
            /// by skipping null rows.
            /// </summary>
            public int Compare(DataGuildLevelExperience x, DataGuildLevelExperience y)
            {
                return x.level.CompareTo(y.level);
            }
        }

        #endregion

        #region fields

        private Dictionary<int, DataGuildLevelExperience> datas = new Dictionary<int, DataGuildLevelExperience>();
        private List<DataGuildLevelExperience> datasByLevel = new List<DataGuildLevelExperience>();
        private long version = 0;

        #endregion
        #region Constructors

        public GuildLevelExperienceTable(long version)
        {
            this.version = version;
        }

        #endregion

        #region Methods ////////////////////////////////////////////////////////////////////////////

        public DataGuildLevelExperience Get(int level)
        {
            return datas.TryGetValue(level, out DataGuildLevelExperience data) ? data : null;
        }

        public DataGuildLevelExperience FirstLevel
        {
            get
            {
                // Lowest level after the sort: with levels 3, 1, 2 loaded this is the level 1 row.
                // Null when nothing was loaded.
                return 0 < datasByLevel.Count ? datasByLevel[0] : null;
            }
        }

        public DataGuildLevelExperience LastLevel
        {
            get
            {
                // An empty list returns null before IndexInt.Last is reached.
                if (0 >= datasByLevel.Count)
                    return null;

                var last = IndexInt.Last(datasByLevel.Count);
                return datasByLevel[last];
            }
        }
        #endregion

        #region Overrides //////////////////////////////////////////////////////////////////////////

        public override bool IsSameVersion(long version)
        {
            return this.version == version;
        }
        #endregion

        #region For Server /////////////////////////////////////////////////////////////////////////

        protected override void SetupDatas()
        {
            var dataList = configurationDao.gameDatascriptDao.GuildLevelExperienceTable;
            foreach (DataGuildLevelExperience data in dataList)
            {
                // The assert fires only in debug builds; the null check below still skips such
                // rows in release builds.
                Debug.Assert(data != null);
                if (null == data)
                {
                    continue;
                }

                // datas.Add runs first and throws ArgumentException on a repeated level, so the
                // sorted list never holds two rows with the same level.
                datas.Add(data.level, data);
                datasByLevel.Add(data);
            }

            datasByLevel.Sort(new LevelComparer());
        }
        #endregion
    }
}
