/*
 * Keeps item combine rows from the game datascript DAO in a dictionary keyed by combineGroupId and
 * serves them through GetDataItemCombine; the constructor's version is compared only in
 * IsSameVersion.
 */
using System.Collections.Generic;

using PelveBex.EvilOfDarkness.Database.Configuration;


namespace PelveBex.EvilOfDarkness.Server.Configuration
{
    /// <summary>
    /// ItemCombineTable
    /// </summary>
    public sealed class ItemCombineTable : GameDatascriptTable
    {
        #region Fields /////////////////////////////////////////////////////////////////////////////

        private Dictionary<int, DataItemCombine> datas = new Dictionary<int, DataItemCombine>();
        private long version = 0;

        #endregion

        #region Constructors

        public ItemCombineTable(long version)
        {
            this.version = version;
        }

        #endregion

        #region Methods ////////////////////////////////////////////////////////////////////////////

        /// <summary>
        /// Only one row can exist per combineGroupId; an id that was not loaded returns null.
        /// </summary>
        public DataItemCombine GetDataItemCombine(int combineGroupId)
        {
            if (!datas.ContainsKey(combineGroupId))
            {
                return null;
            }

            return datas[combineGroupId];
        }

        #endregion

        #region Overrides //////////////////////////////////////////////////////////////////////////

        public override bool IsSameVersion(long version)
        {
            // Compares against the version fixed at construction; nothing else in the class
            // changes it.
            return (this.version == version);
        }

        #endregion

        #region For Server /////////////////////////////////////////////////////////////////////////

        protected override void SetupDatas()
        {
            var tables = configurationDao.gameDatascriptDao.GetDataItemCombines();

            foreach (var item in tables)
            {
                // A second row with the same combineGroupId makes Dictionary.Add throw
                // ArgumentException, which ends the load.
                datas.Add(item.combineGroupId, item);
            }
        }

        #endregion
    }
}
