/*
 * Groups guild skill rows by optionCode into SkillGroup objects, each of which indexes its rows by
 * skillEnchant and keeps a list of them sorted by skillEnchant. SetupDatas builds the groups in
 * one pass, skipping null rows, and then sorts every group. Lookups by skill code and level, or by
 * group position, all go through that map, and before SetupDatas runs there are no groups, so
 * every lookup returns null.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;

using PelveBex.EvilOfDarkness.Database.Configuration;
using PelveBex.Utility;


namespace PelveBex.EvilOfDarkness.Server.Configuration
{
    /// <summary>
    /// GuildSkillTable
    /// </summary>
    public sealed class GuildSkillTable : GameDatascriptTable
    {
        #region fields

        /// <summary>
        /// Rows of one skill: the level lookup and the sorted list hold the same objects, so after
        /// Sort, First and Last give the lowest and highest skillEnchant.
        /// </summary>
        internal sealed class SkillGroup
        {
            private int skillCode = 0;
            private Dictionary<int, DataGuildSkill> datas = new Dictionary<int, DataGuildSkill>();
            private List<DataGuildSkill> datasByLevel = new List<DataGuildSkill>();

            internal void Add(DataGuildSkill data)
            {
                if (null == data)
                {
                    return;
                }

                // Every row added to one group has the same optionCode, because SetupDatas routes
                // rows by that field, so overwriting it on each call keeps the same value.
                skillCode = data.optionCode;
                // skillEnchant is the level key; a repeated level within one skill throws
                // ArgumentException and halts the load.
                datas.Add(data.skillEnchant, data);
                datasByLevel.Add(data);
            }

            internal DataGuildSkill Get(int skillLevel)
            {
                return datas.TryGetValue(skillLevel, out DataGuildSkill data) ? data : null;
            }

            internal void Sort()
            {
                // Builds a new ordered list instead of sorting in place; equal skillEnchant values
                // cannot occur because Add rejects them.
                datasByLevel = datasByLevel.OrderBy(target => target.skillEnchant).ToList();
            }

            #region properties

            internal int SkillCode
            {
                get
                {
                    return skillCode;
                }
            }

            internal DataGuildSkill First
            {
                get
                {
                    return 0 < datasByLevel.Count ? datasByLevel[0] : null;
                }
            }

            internal DataGuildSkill Last
            {
                get
                {
                    if (0 >= datasByLevel.Count)
                        return null;

                    var last = IndexInt.Last(datasByLevel.Count);
                    return datasByLevel[last];
                }
            }
            #endregion
        }

        private Dictionary<int, SkillGroup> groups = new Dictionary<int, SkillGroup>();
        private long version = 0;

        #endregion

        #region Constructors

        public GuildSkillTable(long version)
        {
            this.version = version;
        }

        #endregion

        #region Methods ////////////////////////////////////////////////////////////////////////////

        /// <summary>
        /// Two-step lookup: first the group for skillCode, then the row at skillLevel inside it; a
        /// miss at either step gives null.
        /// </summary>
        public DataGuildSkill Get(int skillCode, int skillLevel)
        {
            var group = GetGroup(skillCode);
            if (null == group)
                return null;

            return group.Get(skillLevel);
        }

        /// <summary>
        /// index counts positions in the enumeration of the dictionary's values, not skill codes; a
        /// negative or too-large index makes ElementAt throw ArgumentOutOfRangeException instead of
        /// returning null.
        /// </summary>
        public DataGuildSkill GetByIndex(int index, int skillLevel)
        {
            if (0 >= groups.Count)
                return null;

            var group = groups.Values.ElementAt(index);
            if (null == group)
                return null;

            return group.Get(skillLevel);
        }

        /// <summary>
        /// The row with the lowest skillEnchant for the skill, or null when the skill code is
        /// unknown.
        /// </summary>
        public DataGuildSkill GetFirst(int skillCode)
        {
            var group = GetGroup(skillCode);
            if (null == group)
                return null;

            return group.First;

        }

        public DataGuildSkill GetLast(int skillCode)
        {
            var group = GetGroup(skillCode);
            if (null == group)
                return null;

            return group.Last;
        }

        /// <summary>
        /// Counts distinct skill codes, not rows: rows for codes 10, 10 and 20 give 2.
        /// </summary>
        public int Count
        {
            get
            {
                return groups.Count;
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
            var dataList = configurationDao.gameDatascriptDao.GuildSkillTable;
            foreach (var data in dataList)
            {
                Debug.Assert(data != null);
                if (null == data)
                {
                    continue;
                }

                // Finds or creates the group for this row's optionCode, so rows of one skill may
                // arrive in any order.
                SkillGroup group = null;
                if (groups.ContainsKey(data.optionCode))
                {
                    group = groups[data.optionCode];
                }
                else
                {
                    group = new SkillGroup();
                    groups.Add(data.optionCode, group);
                }
                group.Add(data);
            }

            // Sorting waits until every row has been added, so each group's list is ordered once
            // over its full set of levels.
            foreach (var group in groups.Values)
                group.Sort();
        }

        #endregion

        #region For Public /////////////////////////////////////////////////////////////////////////

        private SkillGroup GetGroup(int skillCode)
        {
            return groups.TryGetValue(skillCode, out SkillGroup group) ? group : null;
        }

        #endregion
    }
}
