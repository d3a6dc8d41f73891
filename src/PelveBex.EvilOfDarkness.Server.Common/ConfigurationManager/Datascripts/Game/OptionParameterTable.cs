/*
 * Maps option divisions to option parameter rows loaded from the configuration DAO, skipping null
 * rows; Get returns null for a division with no row.
 */
using System.Collections.Generic;
using System.Diagnostics;

using PelveBex.EvilOfDarkness.Database.Configuration;

namespace PelveBex.EvilOfDarkness.Server.Configuration
{
    public sealed class OptionParameterTable : GameDatascriptTable
    {
        Dictionary<int, DataOptionParameter> datas = new Dictionary<int, DataOptionParameter>();

        long version = 0;

        public OptionParameterTable(long version)
            : base()
        {
            this.version = version;
        }

        public DataOptionParameter Get(int optionDivision)
        {
            DataOptionParameter ret;

            return datas.TryGetValue(optionDivision, out ret) ? ret : null;
        }

        public override bool IsSameVersion(long version)
        {
            return this.version == version;
        }
        protected override void SetupDatas()
        {
            IList<DataOptionParameter> loadDatas = configurationDao.gameDatascriptDao.GetDataOptionParameters();

            foreach (DataOptionParameter data in loadDatas)
            {
                // The assert stops debug builds on a null row; release builds fall through to the
                // skip below.
                Debug.Assert(data != null);

                if (data == null)
                {
                    continue;
                }

                // Each division may appear once; a repeat makes Dictionary.Add throw and ends the
                // load.
                datas.Add(data.optionDivision, data);
            }
        }
    }
}
