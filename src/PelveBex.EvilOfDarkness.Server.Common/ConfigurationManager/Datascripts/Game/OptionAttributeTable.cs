/*
 * Maps 64-bit option attribute IDs to their rows. SetupDatas fills the map from the configuration
 * DAO, and lookups return null when an ID is absent.
 */
using System;
using System.Collections.Generic;

using PelveBex.EvilOfDarkness.Database.Configuration;

namespace PelveBex.EvilOfDarkness.Server.Configuration
{
    /// <summary>
    /// 옵션 attribute테이블
    /// </summary>
    public sealed class OptionAttributeTable : GameDatascriptTable
    {
        /// <summary>
        /// Keyed by long to match optionAttributeId; each ID may appear only once in the loaded
        /// rows, or Dictionary.Add throws during setup.
        /// </summary>
        Dictionary<long, DataOptionAttribute> datas = new Dictionary<long, DataOptionAttribute>();

        long version = 0;

        public OptionAttributeTable(long version)
            : base()
        {
            this.version = version;
        }

        /// <summary>
        /// 옵션 Attribute ID에 해당하는 Option 정보를 리턴한다
        /// </summary>
        /// <param name="optionAttributeId">옵션 Attribute ID</param>
        /// <returns>DataOptionAttribute</returns>
        public DataOptionAttribute GetDataOptionAttribute(long optionAttributeId)
        {
            if (!datas.ContainsKey(optionAttributeId))
            {
                return null;
            }

            return datas[optionAttributeId];
        }

        public override bool IsSameVersion(long version)
        {
            // Matches only the exact version passed to the constructor.
            return this.version == version;
        }
        protected override void SetupDatas()
        {
            IList<DataOptionAttribute> loadDatas = configurationDao.gameDatascriptDao.GetDataOptionAttributes();

            foreach (DataOptionAttribute data in loadDatas)
            {
                datas.Add(data.optionAttributeId, data);
            }
        }
    }
}
