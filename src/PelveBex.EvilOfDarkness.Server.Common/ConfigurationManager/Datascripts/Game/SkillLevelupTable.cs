/*
 * Builds, for each skill code, the levelup rows the skill passes through, and answers level,
 * index, first, last and point-total queries over them. SetupDatas keeps only rows whose
 * projectileDivisionIndex is 1, gathers them into one private Group per skillCode, then sorts
 * every group. Each Group holds the same rows twice: a dictionary keyed by skillLevel for direct
 * lookups, and a list that Sort puts in level order for index, First and Last access. Queries go
 * through GetGroup and return null, or -1 for point totals, when the skill code is unknown.
 */
using PelveBex.EvilOfDarkness.Database.Configuration;
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics;
using PelveBex.Utility;

namespace PelveBex.EvilOfDarkness.Server.Configuration
{
    /**
     * @brief 스킬 레벨업에 필요한 데이터 테이블
     * @ingroup group_configuration
     */
    public sealed class SkillLevelupTable : GameDatascriptTable
    {
        /// <summary>
        /// The key is the skill code, and each value owns all of that skill's kept rows.
        /// </summary>
        Dictionary<int/*skillCode*/, Group> datas = new Dictionary<int, Group>();
        long version = 0;

        public SkillLevelupTable(long version)
        {
            this.version = version;
        }

        /// <summary>
        /// Index is a position in the level-sorted list, not a level: with levels 1, 2 and 5
        /// loaded, index 2 gives the level 5 row.
        /// </summary>
        public DataSkillLevelup GetByIndex(int skillCode, int index)
        {
            Group targetGroup = GetGroup(skillCode);
            return null != targetGroup ? targetGroup.GetByIndex(index) : null;
        }
        public DataSkillLevelup GetByLevel(int skillCode, int level)
        {
            Group targetGroup = GetGroup(skillCode);
            return null != targetGroup ? targetGroup.GetByLevel(level) : null;
        }

        public DataSkillLevelup GetFirst(int skillCode, int level)
        {
            Group targetGroup = GetGroup(skillCode);
            return null != targetGroup ? targetGroup.First : null;
        }

        public DataSkillLevelup GetLast(int skillCode, int level)
        {
            Group targetGroup = GetGroup(skillCode);
            return null != targetGroup ? targetGroup.Last : null;
        }


        /// <summary>
        /// Returns -1 both for an unknown skill and for any range the group rejects, so callers
        /// cannot tell these cases apart by the value.
        /// </summary>
        public int GetNeesPoint( int skillCode, int startLevel, int endLevel ) 
        {
            Group targetGroup = GetGroup(skillCode);
            return null != targetGroup ? targetGroup.GetNeesPoint( startLevel, endLevel ) : -1;
        }

        public override bool IsSameVersion(long version)
        {
            return this.version == version;
        }
        protected override void SetupDatas()
        {
            var skillLevelupTables = configurationDao.gameDatascriptDao.SkillLevelupTables;
            foreach (var skillLevelup in skillLevelupTables)
            {
                Debug.Assert(null != skillLevelup);
                if (null == skillLevelup)
                    continue;

                // level index == 1 인 것만 사용한다. 나머지는 현재 사용하지 않음
                if (skillLevelup.projectileDivisionIndex != 1)
                    continue;

                // 스킬 정보가 없으면, 만들어서 넣어준다
                Group targetGroup = GetGroup(skillLevelup.skillCode);
                if (null == targetGroup)
                {
                    targetGroup = new Group(skillLevelup.skillCode);
                    AddGroup(targetGroup);
                }

                targetGroup.Add(skillLevelup);
            }

            // 각 그룹별 리스트를 소팅한다.
            foreach (var kv in datas)
            {
                Group data = kv.Value;
                Debug.Assert(null != data);
                if (null == data)
                    continue;

                // Sorting waits until every row is in, because rows can arrive in any table order;
                // before this, index, First and Last follow insertion order.
                data.Sort();
            }
        }

        void AddGroup(Group group)
        {
            if (null == group)
                return;

            // A second group for the same skillCode would make Add throw; SetupDatas avoids this
            // by calling GetGroup first.
            datas.Add(group.skillCode, group);
        }
        Group GetGroup(int skillCode)
        {
            Group findGroup = null;
            return datas.TryGetValue(skillCode, out findGroup) ? findGroup : null;
        }

        /**
         * @brief 스킬 하나에 대한 데이터 정의 그룹
         * 
         * @ingroup group_configuration
         */
        private sealed class Group
        {
            internal readonly int skillCode = 0;

            // level 을 키로 해서 데이터를 기록함
            // 기록은 현재 테이블에 설정된 순서대로 이루어짐.
            Dictionary<int/*level*/, DataSkillLevelup> datas = new Dictionary<int,DataSkillLevelup>();
            /// <summary>
            /// Starts in insertion order and is replaced by a level-ordered copy when Sort runs.
            /// </summary>
            List<DataSkillLevelup> sortedDatasByLevel = new List<DataSkillLevelup>();

            internal Group(int skillCode)
            {
                this.skillCode = skillCode;
            }

            internal void Add( DataSkillLevelup data )
            {
                if (null == data)
                    return;

                // A repeated level for one skill trips the assert in debug builds, and
                // Dictionary.Add then throws in every build.
                Debug.Assert(false == datas.ContainsKey(data.skillLevel));
                datas.Add(data.skillLevel, data);

                // The row is appended whatever its level; ordering is left to Sort.
                sortedDatasByLevel.Add(data);
            }

            internal DataSkillLevelup GetByIndex( int index ) 
            {
                Debug.Assert( IndexInt.IsValidArrayIndex( index, sortedDatasByLevel.Count ) );
                if (false == IndexInt.IsValidArrayIndex(index, sortedDatasByLevel.Count))
                    return null;

                return sortedDatasByLevel[index];
            }

            internal DataSkillLevelup GetByLevel(int level)
            {
                DataSkillLevelup foundData;
                return datas.TryGetValue(level, out foundData) ? foundData : null;
            }

            /**
             * @brief 이전 레벨부터 목표 레벨까지의 필요 스킬 포인트를 반환한다.
             * @param startLevel: 시작 레벨
             * @param endLevel: 목표 레벨
             */
            public int GetNeesPoint( int startLevel, int endLevel ) 
            {
                Debug.Assert(startLevel >= 0);
                if (startLevel < 0)
                    return -1;

                Debug.Assert(endLevel >= 0);
                if (endLevel < 0)
                    return -1;

                Debug.Assert(endLevel >= startLevel);
                if (endLevel < startLevel)
                    return -1;

                // Sums needSkillPoint over every level from startLevel to endLevel inclusive: if
                // levels 2, 3 and 4 cost 10, 20 and 30, the range 2 to 4 returns 60 and the range
                // 3 to 3 returns 20.
                int needPoint = 0;
                for (int lvl = startLevel; lvl <= endLevel; lvl++) 
                {
                    DataSkillLevelup targetData = GetByLevel(lvl);
                    Debug.Assert(null != targetData);
                    // One missing level anywhere in the range makes the whole result -1 rather
                    // than a partial sum.
                    if (null == targetData)
                        return -1;

                    needPoint += targetData.needSkillPoint;
                }

                return needPoint;
            }


            internal void Sort()
            {
                // A list with zero or one row is already in order.
                if ( sortedDatasByLevel.Count < 2 )
                    return;

                // OrderBy is a stable sort, so rows that share a level keep their insertion order.
                sortedDatasByLevel = sortedDatasByLevel.OrderBy(target => target.skillLevel ).ToList();
            }

            internal DataSkillLevelup[] Datas
            {
                get
                {
                    // Returns null rather than an empty array when the group has no rows; the
                    // array follows dictionary order, not level order.
                    return datas.Count > 0 ? datas.Values.ToArray() : null;
                }
                
            }

            internal int Count
            {
                get
                {
                    return datas.Count;
                }
                
            }

            internal DataSkillLevelup First
            {
                get
                {
                    // Gives the lowest level once Sort has run, and null for an empty group.
                    return sortedDatasByLevel.Count > 0 ? sortedDatasByLevel[0] : null;
                }
            }

            internal DataSkillLevelup Last
            {
                get
                {
                    // The empty case is handled here, before IndexInt is asked for the last index.
                    if (sortedDatasByLevel.Count < 1)
                        return null;

                    int index = IndexInt.Last(sortedDatasByLevel.Count);
                    return sortedDatasByLevel[index];

                    
                }
            }
        }//private sealed class Group
    }//public sealed class SkillLevelupTable : GameDatascriptTable
}
