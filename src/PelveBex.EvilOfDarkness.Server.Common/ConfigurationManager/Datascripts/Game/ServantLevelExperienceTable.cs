/*
 * Loads servant level experience rows into a map by level and into a list sorted by level. GetData
 * looks up one level, and FirstLevel and LastLevel read the ends of the sorted list. The sort at
 * the end of SetupDatas is what makes those ends the lowest and highest levels.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using PelveBex.EvilOfDarkness.Database.Configuration;

namespace PelveBex.EvilOfDarkness.Server.Configuration
{
	public sealed class ServantLevelExperienceTable : GameDatascriptTable
	{
		private Dictionary<int, DataServantLevelExperience> datas = new Dictionary<int, DataServantLevelExperience>();
		/// <summary>
		/// Same rows as datas, sorted ascending by level after loading.
		/// </summary>
		private List<DataServantLevelExperience> datasByLevel = new List<DataServantLevelExperience>();
		private long version = 0;

		public ServantLevelExperienceTable(long version)
		{
			this.version = version;
		}

        /// <summary>
        /// Null when the level is not in the table.
        /// </summary>
        public DataServantLevelExperience GetData(int level)
		{
			DataServantLevelExperience data = null;
			if (!datas.TryGetValue(level, out data))
				return null;
			
			return data;
		}

        public int Count
        {
            get { return datas.Count; }
        }

        /// <summary>
        /// Lowest-level row, or null when nothing is loaded.
        /// </summary>
        public DataServantLevelExperience FirstLevel
        {
            get
            {
                if (datasByLevel == null)
                    return null;

                if (datasByLevel.Count <= 0)
                    return null;

                return datasByLevel[0];
            }
        }

        /// <summary>
        /// Highest-level row at the index from Utility.IndexInt.Last, or null when nothing is
        /// loaded.
        /// </summary>
        public DataServantLevelExperience LastLevel
        {
            get
            {
                if (datasByLevel == null)
                    return null;

                if (datasByLevel.Count <= 0)
                    return null;

                int lastIndex = Utility.IndexInt.Last(datasByLevel.Count);
                return datasByLevel[lastIndex];
            }
        }



		public override bool IsSameVersion(long version)
		{
			return this.version == version;
		}

		/// <summary>
		/// A repeated level throws from datas.Add; the sort runs only after every row is in.
		/// </summary>
		protected override void SetupDatas()
		{			
			IList<DataServantLevelExperience> enumerable = configurationDao.gameDatascriptDao.GetDataServantLevelExperiences ();
			foreach (DataServantLevelExperience data in enumerable)
            {
                datas.Add(data.level, data);
                datasByLevel.Add(data);
            }

            datasByLevel.Sort(new LevelComparer());
		}

        /// <summary>
        /// Ascending order by level.
        /// </summary>
        public class LevelComparer : IComparer<DataServantLevelExperience>
        {
            public int Compare(DataServantLevelExperience x, DataServantLevelExperience y)
            {
                return x.level.CompareTo(y.level);
            }
        }
	}
}
