/*
 * Maps item trans rows from the game datascript DAO by transGroupId and returns them through
 * GetDataItemTrans; the constructor's version feeds only IsSameVersion.
 */
using System.Collections.Generic;

using PelveBex.EvilOfDarkness.Database.Configuration;


namespace PelveBex.EvilOfDarkness.Server.Configuration
{
    /// <summary>
    /// ItemTransTable
    /// </summary>
    public sealed class ItemTransTable : GameDatascriptTable
    {
        #region Fields /////////////////////////////////////////////////////////////////////////////

        private Dictionary<int, DataItemTrans> datas = new Dictionary<int, DataItemTrans>();
        private long version = 0;

        #endregion

        #region Constructors

        public ItemTransTable(long version)
        {
            this.version = version;
        }

        #endregion

        #region Methods ////////////////////////////////////////////////////////////////////////////
        /// <summary>
        /// One row per transGroupId; an id that was not loaded returns null instead of throwing.
        /// </summary>
        public DataItemTrans GetDataItemTrans(int transGroupId)
        {
            if (!datas.ContainsKey(transGroupId))
            {
                return null;
            }

            return datas[transGroupId];
        }

        #endregion

        #region Overrides //////////////////////////////////////////////////////////////////////////

        public override bool IsSameVersion(long version)
        {
            // True only for the exact version passed at construction.
            return (this.version == version);
        }

        #endregion

        #region For Server /////////////////////////////////////////////////////////////////////////

        protected override void SetupDatas()
        {
            var tables = configurationDao.gameDatascriptDao.GetDataItemTranses();

            foreach (var item in tables)
            {
                // Entries are only added; a duplicate transGroupId makes Dictionary.Add throw
                // ArgumentException during loading.
                datas.Add(item.transGroupId, item);
            }
        }

        #endregion
    }
}
