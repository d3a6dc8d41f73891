/*
 * Holds mileage exchange rows keyed by generalTypeCode. SetupDatas fills the table once from the
 * datascript DAO, and Get reads it, returning null for an unknown code. IsSameVersion compares
 * against the version passed at construction.
 */
using PelveBex.EvilOfDarkness.Database.Configuration;
using System.Collections.Generic;
using System.Diagnostics;

namespace PelveBex.EvilOfDarkness.Server.Configuration
{
    public sealed class ShopMileageExchangeTable : GameDatascriptTable
    {
        Dictionary<int, DataShopMileageExchnage> datas = new Dictionary<int, DataShopMileageExchnage>();
        long version = 0;

        public ShopMileageExchangeTable(long version)
        {
            this.version = version;
        }

        public DataShopMileageExchnage Get(int typeCode)
        {
            DataShopMileageExchnage foundData;
            return datas.TryGetValue(typeCode, out foundData)
                ? foundData : null;
        }

        public override bool IsSameVersion(long version)
        {
            return this.version == version;
        }
        protected override void SetupDatas()
        {
            var exchanges = configurationDao.gameDatascriptDao.GetDataShopMileageExchanges();
            foreach (var exchange in exchanges)
            {
                // A null row trips the assertion in debug builds and is skipped in every build.
                Debug.Assert(null != exchange);
                if (null == exchange)
                    continue;

                // A repeated generalTypeCode makes Dictionary.Add throw, so codes must be unique
                // in the source rows.
                datas.Add(exchange.generalTypeCode, exchange);
            }
        }
    }//public sealed class ShopMileageExchangeTable : GameDatascriptTable
}
