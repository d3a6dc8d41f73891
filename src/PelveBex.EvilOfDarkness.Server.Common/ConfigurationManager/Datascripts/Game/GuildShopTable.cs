/*
 * Maps guild shop rows from the game datascript DAO by their generalTypeCode and returns them
 * through Get; null rows are skipped while loading, and the constructor's version is used only by
 * IsSameVersion.
 */
using System.Collections.Generic;
using System.Diagnostics;

using PelveBex.EvilOfDarkness.Database.Configuration;


namespace PelveBex.EvilOfDarkness.Server.Configuration
{
    /// <summary>
    /// GuildShopTable
    /// </summary>
    public sealed class GuildShopTable : GameDatascriptTable
    {
        #region fields

        private Dictionary<int, DataGuildShop> datas = new Dictionary<int, DataGuildShop>();
        private long version = 0;

        #endregion

        #region Constructors

        public GuildShopTable(long version)
        {
            this.version = version;
        }

        #endregion

        #region Methods ////////////////////////////////////////////////////////////////////////////

        /// <summary>
        /// The typeCode argument is matched against generalTypeCode, the key SetupDatas uses; an
        /// unknown code yields null.
        /// </summary>
        public DataGuildShop Get(int typeCode)
        {
            return datas.TryGetValue(typeCode, out DataGuildShop data) ? data : null;
        }
        #endregion

        #region Overrides //////////////////////////////////////////////////////////////////////////

        public override bool IsSameVersion(long version)
        {
            return this.version == version;
        }

        #endregion

        #region For Server /////////////////////////////////////////////////////////////////////////

        protected override void SetupDatas()
        {
            var dataList = configurationDao.gameDatascriptDao.GuildShopTable;
            foreach (DataGuildShop data in dataList)
            {
                // Debug.Assert flags a null row in debug builds only; the check that follows skips
                // it in every build.
                Debug.Assert(data != null);
                if (null == data)
                {
                    continue;
                }

                // Two rows sharing a generalTypeCode make Add throw ArgumentException.
                datas.Add(data.generalTypeCode, data);
            }
        }

        #endregion
    }
}
