/*
 * Indexes gem charge rows in two ways. One index is keyed by product ID text. The other is keyed
 * by general type code, in one dictionary for each of three markets. Loading skips null rows, adds
 * every other row to the product-ID map, then to at most one market map chosen from its numeric
 * marketType. Lookups return null when nothing matches.
 */
using System.Collections.Generic;
using System.Diagnostics;

namespace PelveBex.EvilOfDarkness.Server.Configuration
{
    public sealed class ShopGemChargeTable : GameDatascriptTable
    {
        /// <summary>
        /// Keys are productId after ToString, so callers must pass that text form.
        /// </summary>
        private Dictionary<string, Database.Configuration.DataShopGemCharge> datasByProductId 
            = new Dictionary<string, Database.Configuration.DataShopGemCharge>();
        private Dictionary<int, Database.Configuration.DataShopGemCharge> datasForPlayStore 
            = new Dictionary<int, Database.Configuration.DataShopGemCharge>();
        private Dictionary<int, Database.Configuration.DataShopGemCharge> datasForAppStore 
            = new Dictionary<int, Database.Configuration.DataShopGemCharge>();
        private Dictionary<int, Database.Configuration.DataShopGemCharge> datasForOneStore 
            = new Dictionary<int, Database.Configuration.DataShopGemCharge>();

        private long version = 0;

        public ShopGemChargeTable(long version)
        {
            this.version = version;
        }

        public Database.Configuration.DataShopGemCharge GetByProductId(string productId)
        {
            Database.Configuration.DataShopGemCharge result;
            return datasByProductId.TryGetValue(productId, out result) ? result : null;
        }

        /// <summary>
        /// Result stays null for a market outside the three cases, and TryGetValue also sets it to
        /// null when the code is missing.
        /// </summary>
        public Database.Configuration.DataShopGemCharge Get(eMarketType marketType, int generalTypeCode)
        {
            Database.Configuration.DataShopGemCharge result = null;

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
            IList<Database.Configuration.DataShopGemCharge> dataShopGemCharges = configurationDao.gameDatascriptDao.GetDataShopGemCharges();
            foreach (Database.Configuration.DataShopGemCharge data in dataShopGemCharges)
            {
                Debug.Assert(data != null);
                // Release builds skip a null row; Debug.Assert only stops debug builds.
                if (data == null)
                {
                    continue;
                }

                // A repeated product ID makes Add throw here, before the row is placed in any
                // market map.
                datasByProductId.Add(data.productId.ToString(), data);

                // A marketType with no matching case leaves the row reachable only through
                // GetByProductId. Example: a ONE_STORE row with generalTypeCode 3 is returned by
                // Get(ONE_STORE, 3), while Get(APP_STORE, 3) returns null.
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
