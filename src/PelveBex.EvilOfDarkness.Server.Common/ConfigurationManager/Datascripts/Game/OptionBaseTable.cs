/*
 * Maps option codes to base option rows loaded from the configuration DAO in SetupDatas;
 * GetDataOptionBase returns null for a code with no row.
 */
using System.Collections.Generic;

using PelveBex.EvilOfDarkness.Database.Configuration;

namespace PelveBex.EvilOfDarkness.Server.Configuration
{
    /// <summary>
    /// 옵션 베이스테이블
    /// </summary>
    public sealed class OptionBaseTable : GameDatascriptTable
    {
        Dictionary<int, DataOptionBase> datas = new Dictionary<int, DataOptionBase>();

        long version = 0;

        public OptionBaseTable(long version)
            : base()
        {
            this.version = version;
        }

        /// <summary>
        /// 옵션 코드에 해당하는 Option 정보를 리턴한다
        /// </summary>
        /// <param name="optionCode">옵션 코드</param>
        /// <returns>DataOptionBase</returns>
        public DataOptionBase GetDataOptionBase(int optionCode)
        {
            // Checking first keeps an unknown code away from the indexer, which would throw
            // KeyNotFoundException.
            if (!datas.ContainsKey(optionCode))
            {
                return null;
            }

            return datas[optionCode];
        }

        public override bool IsSameVersion(long version)
        {
            return this.version == version;
        }
        protected override void SetupDatas()
        {
            IList<DataOptionBase> loadDatas = configurationDao.gameDatascriptDao.GetDataOptionBases();

            foreach (DataOptionBase data in loadDatas)
            {
                // Option codes must be unique across the loaded rows, since Dictionary.Add throws
                // on a repeat.
                datas.Add(data.optionCode, data);
            }
        }
    }
}
