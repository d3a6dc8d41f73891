/*
 * Loads occupation-war reward rows and serves them two ways: directly by reward general code, and
 * per war mode in a list ordered by winCount. The per-mode list lets callers step to the previous
 * or next reward tier, or find the tier whose win-count range covers a record. SetupDatas fills
 * the flat dictionary and one Group per valid mode, then sorts each group, and the index, record
 * and neighbour lookups depend on that sort having run. When a mode, code, index or record has no
 * match, the lookups return null rather than throw. The version passed to the constructor is used
 * only by IsSameVersion.
 */
namespace PelveBex.EvilOfDarkness.Server.Configuration
{
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Linq;
    using PelveBex.EvilOfDarkness.Database.Configuration;

    public sealed class OccupationRewardTable : GameDatascriptTable
    {
        #region Members

        /// <summary>
        /// Flat lookup keyed by rewardGeneralCode; SetupDatas fills it before checking the mode, so
        /// it can hold rows that no Group contains.
        /// </summary>
        private Dictionary<int/*EvilOfDarkness.TypeCode*/, DataOccupationReward> datas = new Dictionary<int, DataOccupationReward>();
        // data    by mode, group
        private Dictionary<eOccupationWarMode/*mode*/, Group/*group for winCount*/> groups = new Dictionary<eOccupationWarMode, Group>();

        private long version = 0L;

        #endregion

        #region Constructors

        public OccupationRewardTable(long version)
        {
            this.version = version;
        }

        #endregion

        #region Methods.API

        public DataOccupationReward Get(int typeCode)
        {
            DataOccupationReward result;
            return datas.TryGetValue(typeCode, out result) ? result : null;
        }

        public DataOccupationReward Get(eOccupationWarMode mode, int index)
        {
            Group group = GetGroup(mode);
            return group != null ? group.GetByIndex(index) : null;
        }

        public DataOccupationReward GetByRecord(eOccupationWarMode mode, int record)
        {
            Group group = GetGroup(mode);
            return group != null ? group.GetByRecord(record) : null;
        }

        /// <summary>
        /// Finds the owning group by scanning every group for the code, then steps one place back
        /// in winCount order; gives null for the lowest tier or a code held by no group.
        /// </summary>
        public DataOccupationReward GetPrevious(int typeCode)
        {
            Group group = GetGroup(typeCode);
            return group != null ? group.GetPreviousByTypeCode(typeCode) : null;
        }

        /// <summary>
        /// Resolves the record to the tier whose range contains it, then returns the tier just
        /// below it.
        /// </summary>
        public DataOccupationReward GetPrevious(eOccupationWarMode mode, int record)
        {
            Group group = GetGroup(mode);
            return group != null ? group.GetPreviousByRecord(record) : null;
        }

        /// <summary>
        /// Mirror of GetPrevious(int): one place forward, null for the highest tier.
        /// </summary>
        public DataOccupationReward GetNext(int typeCode)
        {
            Group group = GetGroup(typeCode);
            return group != null ? group.GetNextByTypeCode(typeCode) : null;
        }

        public DataOccupationReward GetNext(eOccupationWarMode mode, int record)
        {
            Group group = GetGroup(mode);
            return group != null ? group.GetNextByRecord(record) : null;
        }

        public DataOccupationReward GetFirst(eOccupationWarMode mode)
        {
            Group group = GetGroup(mode);
            return group != null ? group.First : null;
        }

        public DataOccupationReward GetLast(eOccupationWarMode mode)
        {
            Group group = GetGroup(mode);
            return group != null ? group.Last : null;
        }

        public override bool IsSameVersion(long version)
        {
            return this.version == version;
        }

        #endregion

        #region Methods, DB

        /// <summary>
        /// Dictionary.Add throws on a repeated rewardGeneralCode, so codes must be unique across
        /// the whole table.
        /// </summary>
        protected override void SetupDatas()
        {
            IList<DataOccupationReward> rewards = configurationDao.gameDatascriptDao.OccupationRewardTable;
            foreach (DataOccupationReward reward in rewards)
            {
                // Added before the mode check, so a row with an invalid occupationType is still
                // found by Get(typeCode) but belongs to no group, and GetPrevious/GetNext by code
                // return null for it.
                datas.Add(reward.rewardGeneralCode, reward);

                eOccupationWarMode mode = (eOccupationWarMode)reward.occupationType;
                // Debug.Assert only fires in debug builds; the check below skips the row in
                // release builds too.
                Debug.Assert(PelveBex.EvilOfDarkness.Define.Stage.IsValidOccupationWarMode(mode));
                if (PelveBex.EvilOfDarkness.Define.Stage.IsValidOccupationWarMode(mode) == false)
                    continue;

                Group group = GetGroup(mode);
                if (group == null)
                {
                    group = new Group(mode);
                    groups.Add(mode, group);
                }

                group.Add(reward);
            }

            // Sorting runs once after every row is added, because Group.Add only appends in load
            // order.
            foreach (KeyValuePair<eOccupationWarMode, Group> kpair in groups)
            {
                Group group = kpair.Value;
                Debug.Assert(group != null);
                if (group == null)
                    continue;

                group.Sort();
            }
        }

        #endregion

        #region Methods.inner

        private Group GetGroup(eOccupationWarMode mode)
        {
            Group result;
            return groups.TryGetValue(mode, out result) ? result : null;
        }

        /// <summary>
        /// Asks each group in turn for the code and returns the first that holds it, or null; the
        /// cost grows with the number of modes, not the number of rows.
        /// </summary>
        private Group GetGroup(int typeCode)
        {
            Group result = null;
            foreach (KeyValuePair<eOccupationWarMode, Group> kpair in groups)
            {
                Group group = kpair.Value;
                Debug.Assert(group != null);
                if (group == null)
                    continue;

                DataOccupationReward reward = group.GetByTypeCode(typeCode);
                if (reward != null)
                {
                    result = group;
                    break;
                }
            }

            return result;
        }

        #endregion

        /// <summary>
        /// Rewards for one war mode: a dictionary by rewardGeneralCode plus a list that Sort puts
        /// in winCount order.
        /// </summary>
        internal sealed class Group
        {
            #region Members

            // unique key.
            internal readonly eOccupationWarMode mode = (eOccupationWarMode)(-1);

            // Member Key: GeneralTypeCode
            private Dictionary<int, DataOccupationReward> datas = new Dictionary<int, DataOccupationReward>();
            // Sorted Data by winCount.
            private List<DataOccupationReward> datasByGrade = new List<DataOccupationReward>();

            #endregion

            #region Constructors

            internal Group(eOccupationWarMode mode)
            {
                this.mode = mode;
            }

            internal void Clear()
            {
                if (datas != null)
                    datas.Clear();
                if (datasByGrade != null)
                    datasByGrade.Clear();
            }

            #endregion

            #region Methods

            /// <summary>
            /// Null rows are ignored; a repeated code throws from datas.Add before the list is
            /// touched.
            /// </summary>
            internal void Add(DataOccupationReward data)
            {
                if (data == null)
                    return;

                datas.Add(data.rewardGeneralCode, data);
                datasByGrade.Add(data);
            }

            internal DataOccupationReward GetByTypeCode(int rewardCode)
            {
                DataOccupationReward result;
                return datas.TryGetValue(rewardCode, out result) ? result : null;
            }

            internal DataOccupationReward GetByIndex(int index)
            {
                // Index is a position in winCount order once Sort has run, so 0 is the lowest
                // tier.
                return Utility.IsValidArrayIndex(index, datasByGrade.Count) ? datasByGrade[index] : null;
            }

            /// <summary>
            /// Returns the first tier in winCount order whose inclusive range
            /// winCountMinRange..winCountMaxRange holds the record. For example, with ranges 0–2
            /// and 3–5, record 3 gives the second tier and record 6 gives null. Negative records
            /// give null.
            /// </summary>
            internal DataOccupationReward GetByRecord(int record)
            {
                Debug.Assert(record >= 0);
                if (record < 0)
                    return null;

                DataOccupationReward result = null;
                foreach (DataOccupationReward data in datasByGrade)
                {
                    Debug.Assert(data != null);
                    if (data == null)
                        continue;

                    if (record >= data.winCountMinRange && record <= data.winCountMaxRange)
                    {
                        result = data;
                        break;
                    }
                }
                return result;
            }

            internal void Sort()
            {
                // Rebuilds the list from the dictionary's values, so it holds exactly the rows
                // accepted by Add.
                datasByGrade = datas.Values.OrderBy(target => target.winCount).ToList();
            }

            internal DataOccupationReward GetPreviousByTypeCode(int typeCode)
            {
                // FindIndex yields -1 for an absent code; prevIndex is then -2, which fails the
                // range check and gives null.
                int index = datasByGrade.FindIndex(target => target.rewardGeneralCode == typeCode);
                int prevIndex = index - 1;
                return Utility.IsValidArrayIndex(prevIndex, datasByGrade.Count) ? GetByIndex(prevIndex) : null;
            }

            internal DataOccupationReward GetPreviousByRecord(int record)
            {
                DataOccupationReward reward = GetByRecord(record);
                if (reward == null)
                    return null;

                // The reward comes from this same list, so IndexOf finds its position.
                int index = datasByGrade.IndexOf(reward);
                int prevIndex = index - 1;
                return Utility.IsValidArrayIndex(prevIndex, datasByGrade.Count) ? GetByIndex(prevIndex) : null;
            }
            
            internal DataOccupationReward GetNextByTypeCode(int typeCode)
            {
                int index = datasByGrade.FindIndex(target => target.rewardGeneralCode == typeCode);
                int nextIndex = index + 1;
                return Utility.IsValidArrayIndex(nextIndex, datasByGrade.Count) ? GetByIndex(nextIndex) : null;
            }

            internal DataOccupationReward GetNextByRecord(int record)
            {
                DataOccupationReward reward = GetByRecord(record);
                if (reward == null)
                    return null;

                int index = datasByGrade.IndexOf(reward);
                int nextIndex = index + 1;
                return Utility.IsValidArrayIndex(nextIndex, datasByGrade.Count) ? GetByIndex(nextIndex) : null;
            }
            
            #endregion
            /// <summary>
            /// Null rather than an empty array when the group is empty.
            /// </summary>
            internal DataOccupationReward[] Datas { get { return datas.Count > 0 ? datas.Values.ToArray() : null; } }
            internal int Count { get { return datas.Count; } }
            internal DataOccupationReward First { get { return datasByGrade.Count > 0 ? datasByGrade[0] : null; } }
            /// <summary>
            /// Null for an empty group; otherwise the final position comes from
            /// Utility.IndexInt.Last.
            /// </summary>
            internal DataOccupationReward Last { get { if(datasByGrade.Count > 0) { int lastIndex = Utility.IndexInt.Last(datasByGrade.Count); return datasByGrade[lastIndex]; } return null; } }
        }
    }
}
