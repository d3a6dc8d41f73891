/*
 * Holds item fusion rows keyed by generalTypeCode and also answers queries by fusionGroupId by
 * scanning every row. SetupDatas loads all rows from the game datascript DAO; the constructor's
 * version is used only by IsSameVersion.
 */
using System.Linq;
using System.Collections.Generic;

using PelveBex.EvilOfDarkness.Database.Configuration;


namespace PelveBex.EvilOfDarkness.Server.Configuration
{
    /// <summary>
    /// ItemFusionTable
    /// </summary>
    public sealed class ItemFusionTable : GameDatascriptTable
    {
        #region Fields /////////////////////////////////////////////////////////////////////////////

        private Dictionary<int, DataItemFusion> datas = new Dictionary<int, DataItemFusion>();
        private long version = 0;

        #endregion

        #region Constructors

        public ItemFusionTable(long version)
        {
            this.version = version;
        }

        #endregion

        #region Methods ////////////////////////////////////////////////////////////////////////////

        /// <summary>
        /// Linear scan over all rows, so its cost grows with the table size: rows in groups 5, 7, 5
        /// give a two-element array for 5. An unmatched group gives an empty array, never null, and
        /// the order follows the dictionary's enumeration.
        /// </summary>
        public DataItemFusion[] Gets(int fusionGroupId)
        {
            IList<DataItemFusion> tempList = new List<DataItemFusion>();
            foreach (var data in datas.Values)
            {
                if (fusionGroupId == data.fusionGroupId)
                {
                    tempList.Add(data);
                }
            }

            return tempList.ToArray();
        }

        /// <summary>
        /// Direct key lookup by generalTypeCode; null when absent.
        /// </summary>
        public DataItemFusion Get(int generalTypeCode)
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
            return (this.version == version);
        }

        #endregion

        #region For Server /////////////////////////////////////////////////////////////////////////

        protected override void SetupDatas()
        {
            var tables = configurationDao.gameDatascriptDao.GetDataItemFusions();

            foreach (var item in tables)
            {
                // generalTypeCode must be unique; a duplicate makes Add throw ArgumentException.
                datas.Add(item.generalTypeCode, item);
            }
        }

        #endregion
    }
}
