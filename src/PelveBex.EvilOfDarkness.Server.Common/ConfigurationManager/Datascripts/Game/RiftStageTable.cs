/*
 * Loads rift stage rows and organises them three ways: every stage by generalTypeCode, a WaveGroup
 * per grade, and a list of those groups sorted by grade. Inside a group, stages are sorted by
 * waveNumberLv, so wave indexes are positions in that order rather than levels. Grade-based calls
 * go through GetGroup, which first checks the grade against the lowest and highest loaded grades.
 * The sorting in SetupDatas must finish before any lookup, because FirstGrade, LastGrade and index
 * access all depend on it.
 */
using System;
using TableEnum;
using System.Linq;
using System.Collections.Generic;
using System.Diagnostics;
using PelveBex.EvilOfDarkness.Database.Configuration;

namespace PelveBex.EvilOfDarkness.Server.Configuration
{
    public sealed class RiftStageTable : GameDatascriptTable
    {
        public RiftStageTable(long version)
        {
            this.version = version;
        }

        /// <summary>
        /// Looks up a stage by generalTypeCode across all grades; null if absent.
        /// </summary>
        public DataRiftStage Get(int generalTypeCode)
        {          
            DataRiftStage data;
            return datas.TryGetValue(generalTypeCode, out data) ? data : null;
        }

        /// <summary>
        /// waveIndex is a zero-based position in the grade's list sorted by waveNumberLv; an
        /// unknown grade or an index out of range gives null.
        /// </summary>
        public DataRiftStage Get(int grade, int waveIndex)
        {
            var group = GetGroup(grade);
            if (group == null)
                return null;

            return group.GetByIndex(waveIndex);
        }

        /// <summary>
        /// Linear scan over every stage of every grade; if several grades share a waveNumberLv,
        /// which stage comes back depends on Dictionary enumeration order.
        /// </summary>
        public DataRiftStage GetByWaveLevel(int waveLevel)
        {
            return datas.Values.FirstOrDefault(target => waveLevel == target.waveNumberLv);
        }

        /// <summary>
        /// At index 0 this asks for index -1, which GetByIndex turns into null after its debug
        /// assertion.
        /// </summary>
        public DataRiftStage Previous(int grade, int waveIndex)
        {
            return Get(grade, waveIndex - 1);
        }

        /// <summary>
        /// At the last index this asks for one past the end, which also yields null.
        /// </summary>
        public DataRiftStage Next(int grade, int waveIndex)
        {
            return Get(grade, waveIndex + 1);
        }

        /// <summary>
        /// Returns a fresh copy of the grade's waves, sorted by waveNumberLv, or null for an
        /// unknown grade.
        /// </summary>
        public DataRiftStage[] GetWaves(int grade)
        {
            var group = GetGroup(grade);
            if (group == null)
                return null;

            return group.Waves;
        }

        /// <summary>
        /// 0 for an unknown grade, otherwise the number of stages in that grade.
        /// </summary>
        public int GetWaveCount(int grade)
        {
            var group = GetGroup(grade);
            if (group == null)
                return 0;

            return group.Count;
        }

        public DataRiftStage GetFirstWave(int grade)
        {
            var group = GetGroup(grade);
            if (group == null)
                return null;

            return group.First;
        }

        public DataRiftStage GetLastWave(int grade)
        {
            var group = GetGroup(grade);
            if (group == null)
                return null;

            return group.Last;
        }

        /// <summary>
        /// Grade of the first entry in the sorted group list, or 0 when nothing is loaded.
        /// </summary>
        public int FirstGrade
        {
            get { return FirstGroup != null ? FirstGroup.grade : 0; }
        }

        /// <summary>
        /// Highest loaded grade, or 0 when nothing is loaded.
        /// </summary>
        public int LastGrade
        {
            get { return LastGroup != null ? LastGroup.grade : 0; }
        }

        public override bool IsSameVersion(long version)
        {
            return this.version == version;
        }

        /// <summary>
        /// A repeated generalTypeCode throws at the first Add. After all rows are in, each group is
        /// sorted by wave level and then the group list by grade; skipping either sort would make
        /// index lookups and the FirstGrade/LastGrade bounds wrong.
        /// </summary>
        protected override void SetupDatas()
        {
            IList<DataRiftStage> enumerable = configurationDao.gameDatascriptDao.GetDataRiftStages();
            foreach (DataRiftStage data in enumerable)
            {
                Debug.Assert(data != null);
                if (data == null)
                    continue;

                // Setup all stages.  
                datas.Add(data.generalTypeCode, data);

                // Setup stage with grade in group data.
                var group = groups.TryGetValue(data.grade, out var found) ? found : null;
                // The first row of a grade creates its group and registers it both in the lookup
                // map and in the list that is later sorted.
                if (group == null)
                {
                    group = new WaveGroup(data.grade);
                    groups.Add(group.grade, group);
                    groupsByGrade.Add(group);
                }

                Debug.Assert(group != null);
                if (group == null)
                    continue;

                group.Add(data);
            }

            // Sort datas in each group. 
            if (groupsByGrade != null)
            {
                // Sorting each group puts its list in waveNumberLv order, which GetByIndex, First
                // and Last rely on.
                foreach (var group in groupsByGrade)
                {
                    Debug.Assert(group != null);
                    if (group == null)
                        continue;

                    group.Sort();
                }
            }

            // Sort groups.
            groupsByGrade.Sort(new WaveGroupComparer());
        }

        /// <summary>
        /// Rejects grades of 0 or less, then any grade outside FirstGrade..LastGrade, before the
        /// dictionary lookup. With grades 1, 2 and 5 loaded, grade 7 fails the range check, while
        /// grade 3 passes it and still returns null from the lookup.
        /// </summary>
        private WaveGroup GetGroup(int grade)
        {
            if (grade <= 0)
                return null;

            if (grade < FirstGrade || grade > LastGrade)
                return null;

            WaveGroup group;
            return groups.TryGetValue(grade, out group) ? group : null;
        }

        /// <summary>
        /// Lowest-grade group once groupsByGrade is sorted; null when empty.
        /// </summary>
        private WaveGroup FirstGroup
        {
            get { return groupsByGrade.Count > 0 ? groupsByGrade[0] : null; }
        }

        /// <summary>
        /// Highest-grade group, taken at the index from Utility.IndexInt.Last; null when empty.
        /// </summary>
        private WaveGroup LastGroup
        {
            get
            {
                if (groupsByGrade.Count <= 0)
                    return null;

                int lastIndex = Utility.IndexInt.Last(groupsByGrade.Count);
                return groupsByGrade[lastIndex];
            }
        }

        /// <summary>
        /// Orders groups by ascending grade.
        /// </summary>
        private sealed class WaveGroupComparer : IComparer<WaveGroup>
        {
            public int Compare(WaveGroup x, WaveGroup y)
            {
                return x.grade.CompareTo(y.grade);
            }
        }

        /// <summary>
        /// Orders stages by ascending waveNumberLv; List.Sort is not stable, so stages with equal
        /// levels can end up in either order.
        /// </summary>
        private sealed class WaveComparer : IComparer<DataRiftStage>
        {
            public int Compare(DataRiftStage x, DataRiftStage y)
            {
                return x.waveNumberLv.CompareTo(y.waveNumberLv);
            }
        }

        /// <summary>
        /// Holds the stages of one grade: a map keyed by generalTypeCode and a list that Sort
        /// orders by wave level.
        /// </summary>
        private sealed class WaveGroup
        {
            // Member Variables
            //--

            internal readonly int grade;

            /// <summary>
            /// Keyed by generalTypeCode, as Add fills it.
            /// </summary>
            private Dictionary<int, DataRiftStage> waves = new Dictionary<int, DataRiftStage>();
            private List<DataRiftStage> datasByWave = new List<DataRiftStage>();



            // Functions
            //--

            internal WaveGroup(int grade)
            {
                this.grade = grade;
            }

            /// <summary>
            /// A stage whose generalTypeCode is already in the group throws from Add.
            /// </summary>
            internal void Add(DataRiftStage waveStage)
            {
                Debug.Assert(waveStage != null);
                if (waveStage == null)
                    return;

                waves.Add(waveStage.generalTypeCode, waveStage);
                datasByWave.Add(waveStage);
            }

            /// <summary>
            /// Uses the waves map, so the argument is matched against generalTypeCode keys.
            /// </summary>
            internal DataRiftStage GetByLevel(int level)
            {
                DataRiftStage data;
                return waves.TryGetValue(level, out data) ? data : null;
            }

            /// <summary>
            /// Returns null on an empty group or an index outside 0..Count-1.
            /// </summary>
            internal DataRiftStage GetByIndex(int index)
            {
                if (datasByWave.Count <= 0)
                    return null;

                Debug.Assert(index >= 0 && index < datasByWave.Count);
                if (index < 0 || index >= datasByWave.Count)
                    return null;

                return datasByWave[index];
            }

            internal void Sort()
            {
                if (datasByWave.Count <= 1)
                    return;

                datasByWave.Sort(new WaveComparer());
            }

            /// <summary>
            /// Returns null when waveLevel is at or beyond either end level, so both boundaries
            /// count as having no neighbour; otherwise it reads waves with key waveLevel - 1, and
            /// the indexer throws KeyNotFoundException if no stage has that key. With levels 1 to
            /// 5, level 3 reads key 2, and levels 1 and 5 give null.
            /// </summary>
            internal DataRiftStage Previous(int waveLevel)
            {
                if (First == null || Last == null)
                    return null;

                int firstLevel = First.waveNumberLv;
                int lastLevel = Last.waveNumberLv;

                Debug.Assert(waveLevel >= firstLevel && waveLevel <= lastLevel);
                if (waveLevel <= firstLevel || waveLevel >= lastLevel)
                    return null;

                return waves[waveLevel - 1];
            }

            /// <summary>
            /// Mirror of Previous that reads key waveLevel + 1; with levels 1 to 5, level 3 reads
            /// key 4.
            /// </summary>
            internal DataRiftStage Next(int waveLevel)
            {
                if (First == null || Last == null)
                    return null;

                int firstLevel = First.waveNumberLv;
                int lastLevel = Last.waveNumberLv;

                Debug.Assert(waveLevel >= firstLevel && waveLevel <= lastLevel);
                if (waveLevel <= firstLevel || waveLevel >= lastLevel)
                    return null;

                return waves[waveLevel + 1];
            }

            /// <summary>
            /// Copies the sorted list on each call.
            /// </summary>
            internal DataRiftStage[] Waves
            {
                get { return datasByWave.ToArray(); }
            }

            internal int Count
            {
                get { return waves.Count; }
            }

            /// <summary>
            /// Lowest-level stage after Sort; null when empty.
            /// </summary>
            internal DataRiftStage First
            {
                get { return datasByWave.Count > 0 ? datasByWave[0] : null; }
            }

            /// <summary>
            /// Highest-level stage after Sort; null when empty.
            /// </summary>
            internal DataRiftStage Last
            {
                get
                {
                    if (datasByWave.Count <= 0)
                        return null;

                    int lastIndex = Utility.IndexInt.Last(this.datasByWave.Count);
                    return datasByWave[lastIndex];
                }
            }
        }


        // Member Variables
        //--

        private Dictionary<int, DataRiftStage> datas = new Dictionary<int, DataRiftStage>();
        /// <summary>
        /// WaveGroups keyed by grade, used by GetGroup.
        /// </summary>
        private Dictionary<int, WaveGroup> groups = new Dictionary<int, WaveGroup>();
        /// <summary>
        /// The same groups, sorted ascending by grade at the end of SetupDatas.
        /// </summary>
        private List<WaveGroup> groupsByGrade = new List<WaveGroup>();
        /// <summary>
        /// Compared by IsSameVersion.
        /// </summary>
        private long version = 0;
    }
}
