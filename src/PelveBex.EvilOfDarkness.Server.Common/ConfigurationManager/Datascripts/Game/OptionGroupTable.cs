/*
 * Indexes option group rows two levels deep, first by option group ID and then by option attribute
 * ID within that group. SetupDatas builds a group's inner map the first time its ID appears and
 * adds later rows to it. GetDataOptionGroup walks both levels and returns null if either key is
 * missing.
 */
using System;
using System.Collections.Generic;

using PelveBex.EvilOfDarkness.Database.Configuration;

namespace PelveBex.EvilOfDarkness.Server.Configuration
{
    /// <summary>
    /// 옵션 그룹테이블
    /// </summary>
    public sealed class OptionGroupTable : GameDatascriptTable
    {
        /// <summary>
        /// Outer key is optionGroupId and inner key is optionAttributeId; one attribute ID may
        /// occur under several groups, but only once within a single group.
        /// </summary>
        Dictionary<long, Dictionary<long, DataOptionGroup>> datas = new Dictionary<long, Dictionary<long, DataOptionGroup>>();

        long version = 0;

        public OptionGroupTable(long version)
            : base()
        {
            this.version = version;
        }

        /// <summary>
        /// 옵션 그룹 ID에 해당하는 딕셔너리를 리턴한다
        /// </summary>
        /// <param name="optionGroupId">옵션 그룹 ID</param>
        public Dictionary<long, DataOptionGroup> GetDataOptionGroupDic(long optionGroupId)
        {
            if (!datas.ContainsKey(optionGroupId))
            {
                return null;
            }

            return datas[optionGroupId];
        }
        /// <summary>
        /// 옵션 그룹 ID와 옵션 Attribute ID에 해당하는 Option 정보를 리턴한다
        /// </summary>
        /// <param name="optionGroupId">옵션 그룹 ID</param>
        /// <param name="optionAttributeId">옵션 Attribute ID</param>
        /// <returns>DataOptionGroup</returns>
        public DataOptionGroup GetDataOptionGroup(long optionGroupId, long optionAttributeId)
        {
            // Reuses the outer lookup, so a missing group ID yields null here before the inner key
            // is checked.
            Dictionary<long, DataOptionGroup> datasDic = GetDataOptionGroupDic(optionGroupId);
            if (datasDic == null)
            {
                return null;
            }

            if (!datasDic.ContainsKey(optionAttributeId))
            {
                return null;
            }

            return datasDic[optionAttributeId];
        }

        public override bool IsSameVersion(long version)
        {
            return this.version == version;
        }
        protected override void SetupDatas()
        {
            IList<DataOptionGroup> loadDatas = configurationDao.gameDatascriptDao.GetDataOptionGroups();

            foreach (DataOptionGroup data in loadDatas)
            {
                if (!datas.ContainsKey(data.optionGroupId))
                {
                    // First row for this group: create its map already holding this row, then
                    // register the map.
                    Dictionary<long, DataOptionGroup> datasDic = new Dictionary<long, DataOptionGroup>();
                    datasDic.Add(data.optionAttributeId, data);
                    datas.Add(data.optionGroupId, datasDic);
                }
                else
                {
                    // A repeated attribute ID inside an existing group makes Add throw and stops
                    // the load at that row.
                    datas[data.optionGroupId].Add(data.optionAttributeId, data);
                }
            }
        }
    }
}
