/*
 * Caches item set rows from the game datascript DAO in a dictionary keyed by generalTypeCode and
 * returns them through GetDataItemSet; IsSameVersion compares against the version given to the
 * constructor.
 */
using System.Collections.Generic;

using PelveBex.EvilOfDarkness.Database.Configuration;


namespace PelveBex.EvilOfDarkness.Server.Configuration
{
    /// <summary>
    /// ItemSetTable
    /// </summary>
    public sealed class ItemSetTable : GameDatascriptTable
    {
        #region Fields /////////////////////////////////////////////////////////////////////////////

        private Dictionary<int, DataItemSet> datas = new Dictionary<int, DataItemSet>();
        private long version = 0;

        #endregion

        #region Constructors

        public ItemSetTable(long version)
        {
            this.version = version;
        }

        #endregion

        #region Methods ////////////////////////////////////////////////////////////////////////////

        /// <summary>
        /// Codes that were not loaded, including every code before SetupDatas runs, return null, so
        /// callers must check the result.
        /// </summary>
        public DataItemSet GetDataItemSet(int generalTypeCode)
        {
            if (!datas.ContainsKey(generalTypeCode))
            {
                return null;
            }

            return datas[generalTypeCode];
        }

        #endregion

        #region Overrides //////////////////////////////////////////////////////////////////////////

        public override bool IsSameVersion(long version)
        {
            // Plain equality with the constructor's value.
            return (this.version == version);
        }

        #endregion

        #region For Server /////////////////////////////////////////////////////////////////////////

        protected override void SetupDatas()
        {
            var tables = configurationDao.gameDatascriptDao.GetDataItemSets();

            foreach (var item in tables)
            {
                // A repeated generalTypeCode makes Dictionary.Add throw ArgumentException and
                // stops loading at that row.
                datas.Add(item.generalTypeCode, item);
            }
        }

        #endregion
    }
}
