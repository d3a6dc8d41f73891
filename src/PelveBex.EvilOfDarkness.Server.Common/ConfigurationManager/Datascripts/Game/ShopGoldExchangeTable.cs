/*
 * Loads gold exchange rows from the game datascript DAO into a map keyed by general type code, and
 * returns the row for a code or null when it is absent.
 */
using System.Collections.Generic;

namespace PelveBex.EvilOfDarkness.Server.Configuration
{
    public sealed class ShopGoldExchangeTable : GameDatascriptTable
    {
        private Dictionary<int, Database.Configuration.DataShopGoldExchange> datas
            = new Dictionary<int, Database.Configuration.DataShopGoldExchange>();

        private long version = 0;

        public ShopGoldExchangeTable(long version)
        {
            this.version = version;
        }

        public Database.Configuration.DataShopGoldExchange GetDataShopGoldExchange(int generalTypeCode)
        {
            // Checking first makes a missing code give null instead of a KeyNotFoundException from
            // the indexer.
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
            IList<Database.Configuration.DataShopGoldExchange> dataShopGoldExchanges = configurationDao.gameDatascriptDao.GetDataShopGoldExchanges();
            foreach (Database.Configuration.DataShopGoldExchange data in dataShopGoldExchanges)
            {
                // Add throws on a repeated generalTypeCode, so each code may appear in only one
                // row.
                datas.Add(data.generalTypeCode, data);
            }
        }
    }
}
