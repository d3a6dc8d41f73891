/*
 * Indexes party contributiveness rewards by generalTypeCode and through a three-level tree. The
 * tree goes from reward group code to party member count to rank type, and each leaf holds rewards
 * keyed by combatRank. SetupDatas creates each level on first use, then calls SortByRank down
 * through every level so each leaf's list is in combatRank order. Get, GetPrevious and GetNext
 * walk the same path and return null if any level is missing. Neighbours are found by position in
 * the sorted list, so the sort must run first. IsSameVersion compares against the version given to
 * the constructor.
 */
namespace PelveBex.EvilOfDarkness.Server.Configuration
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Diagnostics;
    using PelveBex.EvilOfDarkness.Database.Configuration;

    public sealed class PartyContributivenessRewardTable : GameDatascriptTable
    {
        #region Members

        // members by data generalTypeCod
        Dictionary<int, DataPartyContributivenessReward> datas = new Dictionary<int, DataPartyContributivenessReward>();
        // members
        Dictionary<int, GroupByStageType> groupsByStage = new Dictionary<int, GroupByStageType>(); // by group


        private long version = 0L;

        #endregion

        #region Constructors

        public PartyContributivenessRewardTable(long version)
        {
            this.version = version;
        }

        #endregion

        #region Methods.API

        /// <summary>
        /// Flat lookup; it also finds rows with rank type eNULL that never reach a leaf.
        /// </summary>
        public DataPartyContributivenessReward Get(int generalTypeCode)
        {
            DataPartyContributivenessReward result;
            return datas.TryGetValue(generalTypeCode, out result) ? result : null;
        }

        /// <summary>
        /// Exact match on combatRank; a rank that is not itself a key gives null, with no rounding
        /// to a nearby entry.
        /// </summary>
        public DataPartyContributivenessReward Get(int groupCode, int memberCount, ePartyPlayRankType rankType, int rank)
        {
            GroupByRankType group = GetGroupByRankType(groupCode, memberCount, rankType);
            if (group == null)
                return null;
            
            return group.GetByRank(rank);
        }

        /// <summary>
        /// The rank must exist exactly; the result is the entry one place lower in combatRank
        /// order. For example, with leaf ranks 1, 3 and 5, rank 3 gives the rank 1 entry, while
        /// rank 1 or rank 2 gives null.
        /// </summary>
        public DataPartyContributivenessReward GetPrevious(int groupCode, int memberCount, ePartyPlayRankType rankType, int rank)
        {
            GroupByRankType group = GetGroupByRankType(groupCode, memberCount, rankType);
            if (group == null)
                return null;

            DataPartyContributivenessReward data = group.GetByRank(rank);
            return data != null ? group.GetPrevious(data) : null;
        }

        /// <summary>
        /// Same as GetPrevious but one place higher; with ranks 1, 3 and 5, rank 5 gives null.
        /// </summary>
        public DataPartyContributivenessReward GetNext(int groupCode, int memberCount, ePartyPlayRankType rankType, int rank)
        {
            GroupByRankType group = GetGroupByRankType(groupCode, memberCount, rankType);
            if (group == null)
                return null;

            DataPartyContributivenessReward data = group.GetByRank(rank);
            return data != null ? group.GetNext(data) : null;
        }

        /// <summary>
        /// Lowest combatRank in the leaf, relying on the sort done in SetupDatas.
        /// </summary>
        public DataPartyContributivenessReward GetFirst(int groupCode, int memberCount, ePartyPlayRankType rankType)
        {
            GroupByRankType group = GetGroupByRankType(groupCode, memberCount, rankType);
            return group != null ? group.First : null;
        }

        /// <summary>
        /// Highest combatRank in the leaf, or null if any level of the path is missing.
        /// </summary>
        public DataPartyContributivenessReward GetLast(int groupCode, int memberCount, ePartyPlayRankType rankType)
        {
            GroupByRankType group = GetGroupByRankType(groupCode, memberCount, rankType);
            return group != null ? group.Last : null;
        }

        public override bool IsSameVersion(long version)
        {
            return this.version == version;
        }

        #endregion

        #region Methods, DB

        protected override void SetupDatas()
        {
            IList<DataPartyContributivenessReward> rewards = configurationDao.gameDatascriptDao.PartyContributivenessRewardTable;
            foreach (DataPartyContributivenessReward reward in rewards)
            {
                // Null rows are skipped in both debug and release builds.
                Debug.Assert(reward != null);
                if (reward == null)
                    continue;

                // Add throws on a repeated generalTypeCode here, and on a repeated combatRank
                // within one leaf.
                datas.Add(reward.generalTypeCode, reward);
                GroupByStageType groupByStageType = GetGroupByStageType(reward.partyRewardGroupCode);
                if (groupByStageType == null)
                {
                    groupByStageType = new GroupByStageType(reward.partyRewardGroupCode);
                    groupsByStage.Add(reward.partyRewardGroupCode, groupByStageType);
                }

                GroupByMemberCount groupByCount = groupByStageType.Get(reward.partyUserCount);
                if (groupByCount == null)
                {
                    groupByCount = new GroupByMemberCount(reward.partyUserCount);
                    groupByStageType.Add(groupByCount);
                }

                // The stage and member-count levels are created before this check, so an eNULL row
                // still adds them and stays in datas, but reaches no leaf.
                ePartyPlayRankType mode = (ePartyPlayRankType)reward.partyPlayRankType;
                Debug.Assert(mode != ePartyPlayRankType.eNULL);
                if (mode == ePartyPlayRankType.eNULL)
                    continue;

                GroupByRankType groupByRank = groupByCount.Get(mode);
                if (groupByRank == null)
                {
                    groupByRank = new GroupByRankType(mode);
                    groupByCount.Add(groupByRank);
                }

                groupByRank.Add(reward);
            }

            // Sorting cascades from here through GroupByStageType and GroupByMemberCount to every
            // GroupByRankType.
            foreach (KeyValuePair<int, GroupByStageType> kpair in groupsByStage)
            {
                GroupByStageType group = kpair.Value;
                if (group == null)
                    continue;

                group.SortByRank();
            }
        }

        #endregion

        #region Methods.inner
        GroupByStageType GetGroupByStageType(int groupCode)
        {
            GroupByStageType result;
            return groupsByStage.TryGetValue(groupCode, out result) ? result : null;
        }

        GroupByMemberCount GetGroupByMemberCount(int groupCode, int memberCount)
        {
            GroupByStageType groupByStage = GetGroupByStageType(groupCode);
            return groupByStage != null ? groupByStage.Get(memberCount) : null;
        }

        /// <summary>
        /// Walks the three levels in order; a miss at any level ends the walk with null.
        /// </summary>
        GroupByRankType GetGroupByRankType(int groupCode, int memberCount, ePartyPlayRankType rankType)
        {
            GroupByMemberCount groupByMemberCount = GetGroupByMemberCount(groupCode, memberCount);
            return groupByMemberCount != null ? groupByMemberCount.Get(rankType) : null;
        }

        #endregion

        /// <summary>
        /// Leaf of the tree for one rank type: a dictionary for exact combatRank lookups plus a
        /// list used for positional neighbours.
        /// </summary>
        internal sealed class GroupByRankType
        {
            #region Members

            // unique key.
            internal readonly ePartyPlayRankType rankType = ePartyPlayRankType.eNULL;

            // Member Key: combatRank
            Dictionary<int, DataPartyContributivenessReward> datas = new Dictionary<int, DataPartyContributivenessReward>();
            // Sorted Data by combatRank.
            List<DataPartyContributivenessReward> sortedDatasByRank = new List<DataPartyContributivenessReward>();

            #endregion

            #region Constructors
            internal GroupByRankType(ePartyPlayRankType rankType)
            {
                this.rankType = rankType;
            }

            internal void Clear()
            {
                if (sortedDatasByRank != null) sortedDatasByRank.Clear();
                if (datas != null) datas.Clear();
            }
            #endregion

            #region Methods

            /// <summary>
            /// Appends in load order; SortByRank must run before the neighbour and First/Last
            /// lookups give rank order.
            /// </summary>
            internal void Add(DataPartyContributivenessReward data)
            {
                if (data == null)
                    return;

                datas.Add(data.combatRank, data);
                sortedDatasByRank.Add(data);
            }

            internal DataPartyContributivenessReward GetByRank(int rank)
            {
                DataPartyContributivenessReward result;
                return datas.TryGetValue(rank, out result) ? result : null;
            }
            
            /// <summary>
            /// Debug.Assert flags a bad index in debug builds; release builds return null instead.
            /// </summary>
            internal DataPartyContributivenessReward GetByIndex(int index)
            {
                Debug.Assert(Utility.IsValidArrayIndex(index, sortedDatasByRank.Count));
                if (Utility.IsValidArrayIndex(index, sortedDatasByRank.Count) == false)
                    return null;

                return sortedDatasByRank[index];
            }

            internal void SortByRank()
            {
                // Equal combatRank values cannot reach this sort, because datas.Add would already
                // have thrown on the repeat.
                sortedDatasByRank = sortedDatasByRank.OrderBy(target => target.combatRank).ToList();
            }
                       
            internal DataPartyContributivenessReward GetPrevious(DataPartyContributivenessReward data)
            {
                if (data == null)
                    return null;

                // A value not held in this leaf gives -1, which fails the check and returns null.
                int index = sortedDatasByRank.IndexOf(data);
                Debug.Assert(Utility.IsValidArrayIndex(index, sortedDatasByRank.Count));
                if (Utility.IsValidArrayIndex(index, sortedDatasByRank.Count) == false)
                    return null;

                int prevIndex = index - 1;
                return Utility.IsValidArrayIndex(prevIndex, sortedDatasByRank.Count) ? GetByIndex(prevIndex) : null;
            }

            internal DataPartyContributivenessReward GetNext(DataPartyContributivenessReward data)
            {
                if (data == null)
                    return null;

                int index = sortedDatasByRank.IndexOf(data);
                Debug.Assert(Utility.IsValidArrayIndex(index, sortedDatasByRank.Count));
                if (Utility.IsValidArrayIndex(index, sortedDatasByRank.Count) == false)
                    return null;

                // At the last position nextIndex is out of range, so the highest rank has no next
                // entry.
                int nextIndex = index + 1;
                return Utility.IsValidArrayIndex(nextIndex, sortedDatasByRank.Count) ? GetByIndex(nextIndex) : null;
            }

            internal DataPartyContributivenessReward First { get { return sortedDatasByRank.Count > 0 ? sortedDatasByRank[0] : null; } }
            /// <summary>
            /// Null when empty; otherwise the final position comes from Utility.IndexInt.Last.
            /// </summary>
            internal DataPartyContributivenessReward Last { get { if (sortedDatasByRank.Count > 0) { int lastIndex = Utility.IndexInt.Last(sortedDatasByRank.Count); return sortedDatasByRank[lastIndex]; } return null; } }
            /// <summary>
            /// Null rather than an empty array when the leaf is empty.
            /// </summary>
            internal DataPartyContributivenessReward[] Datas { get { return datas.Count > 0 ? datas.Values.ToArray() : null; } }
            #endregion

            internal int Count { get { return datas.Count; } }
        }

        /// <summary>
        /// Middle level: the rank-type leaves for one party member count.
        /// </summary>
        internal sealed class GroupByMemberCount
        {
            #region Members

            // unique key.
            internal readonly int memberCount = 0;
            /// <summary>
            /// One leaf per rank type.
            /// </summary>
            Dictionary<ePartyPlayRankType, GroupByRankType> groups = new Dictionary<ePartyPlayRankType, GroupByRankType>();

            #endregion

            #region Constructors
            internal GroupByMemberCount(int memberCount)
            {
                this.memberCount = memberCount;
            }
            #endregion

            #region Methods
            internal void Clear()
            {
                if (groups != null)
                {
                    foreach (KeyValuePair<ePartyPlayRankType, GroupByRankType> kpair in groups)
                    {
                        if (kpair.Value == null)
                            continue;

                        kpair.Value.Clear();
                    }

                    groups.Clear();
                }
            }
            internal void Add(GroupByRankType data)
            {
                if (data == null)
                    return;

                // Add throws if the rank type is already present; SetupDatas calls it only after
                // Get has returned null.
                groups.Add(data.rankType, data);
            }

            /// <summary>
            /// Passes the sort to every rank-type leaf below this level.
            /// </summary>
            internal void SortByRank()
            {
                foreach (KeyValuePair<ePartyPlayRankType, GroupByRankType> kpair in groups)
                {
                    GroupByRankType group = kpair.Value;
                    if (group == null)
                        continue;

                    group.SortByRank();
                }
            }

            internal GroupByRankType Get(ePartyPlayRankType rankType)
            {
                GroupByRankType result;
                return groups.TryGetValue(rankType, out result) ? result : null;
            }

            #endregion
        }

        /// <summary>
        /// Top level: the member-count groups for one reward group code.
        /// </summary>
        internal sealed class GroupByStageType
        {
            #region Members

            // unique key.
            internal readonly int groupCode = 0;

            /// <summary>
            /// Keyed by member count; SetupDatas fills it through Add only after Get has missed.
            /// </summary>
            Dictionary<int, GroupByMemberCount> groups = new Dictionary<int, GroupByMemberCount>();

            #endregion

            #region Constructors
            internal GroupByStageType(int groupCode)
            {
                this.groupCode = groupCode;
            }
            #endregion

            #region Methods
            internal void Clear()
            {
                if (groups != null)
                {
                    foreach (KeyValuePair<int, GroupByMemberCount> kpair in groups)
                    {
                        if (kpair.Value == null)
                            continue;

                        kpair.Value.Clear();
                    }

                    groups.Clear();
                }
            }
            internal void Add(GroupByMemberCount data)
            {
                if (data == null)
                    return;

                groups.Add(data.memberCount, data);
            }

            /// <summary>
            /// Sorts every leaf beneath this group code.
            /// </summary>
            internal void SortByRank()
            {
                foreach (KeyValuePair<int, GroupByMemberCount> kpair in groups)
                {
                    GroupByMemberCount group = kpair.Value;
                    if (group == null)
                        continue;

                    group.SortByRank();
                }
            }

            internal GroupByMemberCount Get(int memberCount)
            {
                GroupByMemberCount result;
                return groups.TryGetValue(memberCount, out result) ? result : null;
            }
            #endregion
        }
    }
}
