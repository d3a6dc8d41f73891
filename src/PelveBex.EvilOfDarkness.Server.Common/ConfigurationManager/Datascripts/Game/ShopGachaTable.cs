/*
 * Loads gacha shop rows from the game datascript DAO into a map keyed by general type code, and
 * returns the row for a code or null when it is absent.
 */
using System.Collections.Generic;

namespace PelveBex.EvilOfDarkness.Server.Configuration
{
    public sealed class ShopGachaTable : GameDatascriptTable
    {
        private Dictionary<int, Database.Configuration.DataShopGacha> datas 
            = new Dictionary<int, Database.Configuration.DataShopGacha>();

        private long version = 0;

        public ShopGachaTable(long version)
        {
            this.version = version;
        }

        public Database.Configuration.DataShopGacha GetDataShopGacha(int generalTypeCode)
        {
            // Checking first makes an unknown code give null rather than a KeyNotFoundException.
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
            IList<Database.Configuration.DataShopGacha> dataShopGachas = configurationDao.gameDatascriptDao.GetDataShopGachas();
            foreach (Database.Configuration.DataShopGacha data in dataShopGachas)
            {
                // A repeated generalTypeCode makes Add throw, so codes must be unique across rows.
                datas.Add(data.generalTypeCode, data);
            }
        }
    }
}
