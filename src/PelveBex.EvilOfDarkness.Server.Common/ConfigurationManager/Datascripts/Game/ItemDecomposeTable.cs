/*
 * Indexes item decompose rows twice, by generalTypeCode and by itemTypeCode, so a row can be found
 * from either code. Both dictionaries are filled together in SetupDatas and hold the same row
 * objects.
 */
using System.Collections.Generic;

using PelveBex.EvilOfDarkness.Database.Configuration;


namespace PelveBex.EvilOfDarkness.Server.Configuration
{
    /// <summary>
    /// ItemDecomposeTable
    /// </summary>
    public sealed class ItemDecomposeTable : GameDatascriptTable
    {
        #region Fields /////////////////////////////////////////////////////////////////////////////

        private Dictionary<int, DataItemDecompose> datas = new Dictionary<int, DataItemDecompose>();

        /// <summary>
        /// A second view of the same rows, keyed by itemTypeCode instead of generalTypeCode.
        /// </summary>
        private Dictionary<int, DataItemDecompose> datasByItemCode = new Dictionary<int, DataItemDecompose>();

        private long version = 0;

        #endregion

        #region Constructors

        public ItemDecomposeTable(long version)
        {
            this.version = version;
        }

        #endregion

        #region Methods ////////////////////////////////////////////////////////////////////////////

        /// <summary>
        /// Looks up by generalTypeCode; null when absent.
        /// </summary>
        public DataItemDecompose GetDataItemDecompose(int generalTypeCode)
        {
            if (!datas.ContainsKey(generalTypeCode))
            {
                return null;
            }

            return datas[generalTypeCode];
        }

        /// <summary>
        /// An unknown itemTypeCode gives null, just as GetDataItemDecompose does for its own key.
        /// </summary>
        public DataItemDecompose GetDataItemDecomposeByItemCode(int itemTypeCode)
        {
            if (!datasByItemCode.ContainsKey(itemTypeCode))
            {
                return null;
            }

            return datasByItemCode[itemTypeCode];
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
            var tables = configurationDao.gameDatascriptDao.GetDataItemDecomposes();

            foreach (var item in tables)
            {
                // Both keys must be unique across rows. A repeated generalTypeCode throws before
                // the second index is touched, while a repeated itemTypeCode throws after the
                // first index already holds that row.
                datas.Add(item.generalTypeCode, item);
                datasByItemCode.Add(item.itemTypeCode, item);
            }
        }

        #endregion
    }
}
