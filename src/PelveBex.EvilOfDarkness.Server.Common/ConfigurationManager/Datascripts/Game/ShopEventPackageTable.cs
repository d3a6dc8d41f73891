/*
 * Indexes event package rows in two ways. One index is keyed by store product ID text. The other
 * is keyed by general type code, in a separate dictionary for each of three markets. Each row
 * enters the product-ID map and at most one market map, chosen by casting its numeric marketType
 * to eMarketType. Both lookups return null when nothing matches.
 */
using System.Collections.Generic;

namespace PelveBex.EvilOfDarkness.Server.Configuration
{
    public sealed class ShopEventPackageTable : GameDatascriptTable
    {
        /// <summary>
        /// Every row lands here whatever its market, so product IDs must be unique across all
        /// markets.
        /// </summary>
        private Dictionary<string, Database.Configuration.DataShopEventPackage> datasByProductId 
            = new Dictionary<string, Database.Configuration.DataShopEventPackage>();
        private Dictionary<int, Database.Configuration.DataShopEventPackage> datasForPlayStore 
            = new Dictionary<int, Database.Configuration.DataShopEventPackage>();
        private Dictionary<int, Database.Configuration.DataShopEventPackage> datasForAppStore 
            = new Dictionary<int, Database.Configuration.DataShopEventPackage>();
        private Dictionary<int, Database.Configuration.DataShopEventPackage> datasForOneStore 
            = new Dictionary<int, Database.Configuration.DataShopEventPackage>();

        private long version = 0;

        public ShopEventPackageTable(long version)
        {
            this.version = version;
        }

        public Database.Configuration.DataShopEventPackage GetByProductId(string productId)
        {
            Database.Configuration.DataShopEventPackage result;
            return datasByProductId.TryGetValue(productId, out result) ? result : null;
        }

        /// <summary>
        /// A market type outside the three handled cases leaves result null. TryGetValue also sets
        /// result to null when the code is missing.
        /// </summary>
        public Database.Configuration.DataShopEventPackage Get(eMarketType marketType, int generalTypeCode)
        {
            Database.Configuration.DataShopEventPackage result = null;

            switch (marketType)
            {
                case eMarketType.PLAY_STORE:
                    datasForPlayStore.TryGetValue(generalTypeCode, out result);
                    break;

                case eMarketType.APP_STORE:
                    datasForAppStore.TryGetValue(generalTypeCode, out result);
                    break;

                case eMarketType.ONE_STORE:
                    datasForOneStore.TryGetValue(generalTypeCode, out result);
                    break;
            }

            return result;
        }

        public override bool IsSameVersion(long version)
        {
            return this.version == version;
        }

        protected override void SetupDatas()
        {
            IList<Database.Configuration.DataShopEventPackage> dataShopEventPackages = configurationDao.gameDatascriptDao.GetDataShopEventPackages();
            foreach (Database.Configuration.DataShopEventPackage data in dataShopEventPackages)
            {
                // This Add runs before the market switch, so a repeated product ID throws before
                // the row reaches any market map.
                datasByProductId.Add(data.productId, data);

                // The cast does not validate the number: a value matching no case leaves the row
                // reachable by product ID only. Example: a row with APP_STORE and generalTypeCode
                // 5 is found by Get(APP_STORE, 5), but Get(PLAY_STORE, 5) returns null. The same
                // general type code may appear once per market.
                switch ((eMarketType)data.marketType)
                {
                    case eMarketType.PLAY_STORE:
                        datasForPlayStore.Add(data.generalTypeCode, data);
                        break;

                    case eMarketType.APP_STORE:
                        datasForAppStore.Add(data.generalTypeCode, data);
                        break;

                    case eMarketType.ONE_STORE:
                        datasForOneStore.Add(data.generalTypeCode, data);
                        break;
                }
            }
        }
    }
}
