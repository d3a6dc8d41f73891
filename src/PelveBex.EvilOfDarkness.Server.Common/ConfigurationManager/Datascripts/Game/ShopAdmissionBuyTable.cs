/*
 * Loads admission-purchase rows from the game datascript DAO into a map keyed by general type
 * code, and returns the row for a code or null when it is absent.
 */
using System.Collections.Generic;

namespace PelveBex.EvilOfDarkness.Server.Configuration
{
    public sealed class ShopAdmissionBuyTable : GameDatascriptTable
    {
        private Dictionary<int, Database.Configuration.DataShopAdmissionBuy> datas
            = new Dictionary<int, Database.Configuration.DataShopAdmissionBuy>();

        private long version = 0;

        public ShopAdmissionBuyTable(long version)
        {
            this.version = version;
        }

        public Database.Configuration.DataShopAdmissionBuy GetDataShopAdmissionBuy(int generalTypeCode)
        {
            // Checking first means an unknown code gives null instead of a KeyNotFoundException
            // from the indexer.
            if (!datas.ContainsKey(generalTypeCode))
            {
                return null;
            }

            return datas[generalTypeCode];
        }

        public override bool IsSameVersion(long version)
        {
            return this.version == version;
        }

        protected override void SetupDatas()
        {
            IList<Database.Configuration.DataShopAdmissionBuy> dataShopAdmissionBuys = configurationDao.gameDatascriptDao.GetDataShopAdmissionBuys();
            foreach (Database.Configuration.DataShopAdmissionBuy data in dataShopAdmissionBuys)
            {
                // A repeated generalTypeCode makes Add throw during loading, so each code may
                // appear in only one row.
                datas.Add(data.generalTypeCode, data);
            }
        }
    }
}
