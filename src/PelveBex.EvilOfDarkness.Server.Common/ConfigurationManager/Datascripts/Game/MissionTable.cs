/*
 * Loads mission rows from the configuration DAO into two structures. One is a lookup keyed by
 * general type code. The other is a list of groups, each keyed by the triple of mission type, sub
 * mission type and clear type. SetupDatas fills both in one pass and creates a group the first
 * time its triple appears, so group indexes follow the order in which triples first occur in the
 * loaded rows. Lookups by code, triple, group index or period type read these structures, and
 * every array they hand out is a fresh copy.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using PelveBex.EvilOfDarkness.Database.Configuration;


namespace PelveBex.EvilOfDarkness.Server.Configuration
{
    public sealed class MissionTable : GameDatascriptTable
    {
        /// <summary>
        /// Rows keyed by generalTypeCode; a second row with the same code makes Dictionary.Add
        /// throw during setup.
        /// </summary>
        Dictionary<int, DataMission> datas = new Dictionary<int, DataMission>();
        /// <summary>
        /// Groups in first-seen order; a group's position in this list is the groupIndex that
        /// GetGroupType accepts.
        /// </summary>
        List<Group> datasByGroup = new List<Group>();

        long version = 0;

        public MissionTable(long version)
            : base()
        {
            this.version = version;
        }
        public DataMission Get(int generalTypeCode)
        {
            DataMission ret;

            // Returns null for an unknown code instead of throwing.
            return datas.TryGetValue(generalTypeCode, out ret) ? ret : null;
        }

        /// <summary>
        /// The index is a position in the dictionary's enumeration order, not a key. It returns
        /// null only when the table is empty; on a non-empty table an index outside 0..Count-1
        /// makes ElementAt throw.
        /// </summary>
        public DataMission GetByIndex(int index)
        {
            return datas.Count > 0 ? datas.Values.ElementAt(index) : null;
        }


        public DataMission[] GetByGroup(eMissionGroupHigh groupHigh, eMissionGroupMid groupMid, eMissionGroupLow groupLow)
        {
            // Null when no loaded row produced this triple; otherwise a new array of the group's
            // rows in the order they were added.
            Group group = GetGroup(groupHigh, groupMid, groupLow);

            return group != null ? group.Datas : null;
        }

        public DataMission[] GetByPeriodType(eMissionPeriodType periodType)
        {
            // Parses and compares every row on each call; GetCountByPeriodType does the same test
            // without building an array.
            return datas.Values.Where(target =>
                {
                    // Parsing ignores case, so a stored string that differs only in letter case
                    // still matches; a string naming no enum member makes Enum.Parse throw and
                    // ends the whole query.
                    eMissionPeriodType missionPeriodType = (eMissionPeriodType)Enum.Parse(typeof(eMissionPeriodType), target.periodType, true);

                    return missionPeriodType == periodType ? true : false;
                }).ToArray();
        }

        public int GetCountByPeriodType(eMissionPeriodType periodType)
        {
            return datas.Values.Count(target =>
                {
                    eMissionPeriodType missionPeriodType = (eMissionPeriodType)Enum.Parse(typeof(eMissionPeriodType), target.periodType, true);

                    return missionPeriodType == periodType ? true : false;
                });
        }

        public bool GetGroupType(int groupIndex, out eMissionGroupHigh groupHigh, out eMissionGroupMid groupMid, out eMissionGroupLow groupLow)
        {
            // Outputs start at zero so a caller reading them after a false return still sees
            // defined values.
            groupHigh = (eMissionGroupHigh)0;
            groupMid = (eMissionGroupMid)0;
            groupLow = (eMissionGroupLow)0;

            if (!Utility.IsValidArrayIndex(groupIndex, datasByGroup.Count))
                return false;

            Group group = datasByGroup[groupIndex];
            // Debug.Assert fires only in debug builds; the check below makes release builds return
            // false instead.
            System.Diagnostics.Debug.Assert(group != null);
            if (group == null)
                return false;

            groupHigh = group.high;
            groupMid = group.mid;
            groupLow = group.low;

            return true;
        }

        /// <summary>
        /// One (high, mid, low) triple and the rows that mapped to it, kept in the order they were
        /// added.
        /// </summary>
        class Group
        {
            internal readonly eMissionGroupHigh high;
            internal readonly eMissionGroupMid mid;
            internal readonly eMissionGroupLow low;

            List<DataMission> datas = new List<DataMission>();

            internal Group(eMissionGroupHigh high, eMissionGroupMid mid, eMissionGroupLow low)
            {
                this.high = high;
                this.mid = mid;
                this.low = low;
            }

            internal void Clear()
            {
                if (datas != null)
                    datas.Clear();
            }

            internal void Add(DataMission data)
            {
                System.Diagnostics.Debug.Assert(data != null);
                if (data == null)
                    return;

                datas.Add(data);
            }

            internal DataMission GetByTypeCode(int typeCode)
            {
                System.Diagnostics.Debug.Assert(Define.GeneralTypeCode.IsValid(typeCode));
                if (!Define.GeneralTypeCode.IsValid(typeCode))
                    return null;

                return datas.FirstOrDefault(target => target.generalTypeCode == typeCode);
            }

            /// <summary>
            /// Grade is a zero-based position in add order; for example, the third row loaded for
            /// this triple is grade 2. Grades rejected by the index check return null.
            /// </summary>
            internal DataMission GetByGrade(int grade)
            {
                System.Diagnostics.Debug.Assert(Utility.IsValidArrayIndex(grade, datas.Count));
                if(!Utility.IsValidArrayIndex(grade, datas.Count))
                    return null;

                return datas.ElementAt(grade);
            }

            internal DataMission[] Datas
            {
                // ToArray builds a new array on each call, so callers cannot change the group's
                // list through it.
                get { return datas.ToArray(); }
            }

            internal int DatasCount
            {
                get { return datas.Count; }
            }
        }

        public DataMission[] Datas
        {
            get { return datas.Values.ToArray(); }
        }

        public int Count
        {
            get { return datas.Count; }
        }

        public int GroupCount
        {
            get { return datasByGroup.Count; }
        }

        /// <summary>
        /// True only when the number passed equals the version given to the constructor.
        /// </summary>
        public override bool IsSameVersion(long version)
        {
            return this.version == version;
        }
        protected override void SetupDatas()
        {
            IList<DataMission> loadDatas = configurationDao.gameDatascriptDao.GetMissions();

            foreach (DataMission data in loadDatas)
            {
                // If this throws on a duplicate code, the row never reaches a group and the loop
                // stops; rows already processed stay in both structures.
                datas.Add(data.generalTypeCode, data);

                // The three numeric row fields are cast straight to the group enums with no range
                // check, so any combination of values forms its own group.
                Group group = GetFilledGroup((eMissionGroupHigh)data.missionType, (eMissionGroupMid)data.subMissionType, (eMissionGroupLow)data.clearType);
                System.Diagnostics.Debug.Assert(group != null);
                group.Add(data);
            }
        }

        private Group GetGroup(eMissionGroupHigh groupHigh, eMissionGroupMid groupMid, eMissionGroupLow groupLow)
        {
            return datasByGroup.FirstOrDefault(target => target.high == groupHigh && target.mid == groupMid && target.low == groupLow);
        }

        /// <summary>
        /// Never returns null: a missing triple gets a new group appended to the end of
        /// datasByGroup, which fixes that group's index.
        /// </summary>
        private Group GetFilledGroup(eMissionGroupHigh groupHigh, eMissionGroupMid groupMid, eMissionGroupLow groupLow)
        {
            Group group = GetGroup(groupHigh, groupMid, groupLow);
            if (group == null)
            {
                group = new Group(groupHigh, groupMid, groupLow);
                datasByGroup.Add(group);
            }

            return group;
        }
    }
}
