/*
 * Stores item upgrade rows keyed by itemUpgradeLevel and, alongside them, in a list sorted by that
 * level so FirstLevel and LastLevel can read its ends. SetupDatas fills both from the game
 * datascript DAO in one pass and sorts afterwards; before that, GetDataItemUpgrade and FirstLevel
 * return null.
 */
using System.Collections.Generic;

using PelveBex.EvilOfDarkness.Database.Configuration;
using PelveBex.Utility;


namespace PelveBex.EvilOfDarkness.Server.Configuration
{
    /// <summary>
    /// ItemUpgradeTable
    /// </summary>
    public sealed class ItemUpgradeTable : GameDatascriptTable
    {
        #region Fields /////////////////////////////////////////////////////////////////////////////

        private Dictionary<int, DataItemUpgrade> datas = new Dictionary<int, DataItemUpgrade>();

        /// <summary>
        /// The same row objects as datas, ordered by ascending itemUpgradeLevel once SetupDatas
        /// finishes.
        /// </summary>
        private List<DataItemUpgrade> datasBySequences = new List<DataItemUpgrade>();

        private long version = 0;

        #endregion

        #region Constructors

        public ItemUpgradeTable(long version)
        {
            this.version = version;
        }

        #endregion

        #region Methods ////////////////////////////////////////////////////////////////////////////

        public DataItemUpgrade GetDataItemUpgrade(int itemUpgradeLevel)
        {
            if (!datas.ContainsKey(itemUpgradeLevel))
            {
                return null;
            }

            return datas[itemUpgradeLevel];
        }

        public DataItemUpgrade FirstLevel
        {
            get
            {
                // The lowest upgrade level: with levels 3, 1, 2 loaded this is the level 1 row.
                // Null when the list is empty.
                return 0 < datasBySequences.Count ? datasBySequences[0] : null;
            }
        }

        public DataItemUpgrade LastLevel
        {
            get
            {
                var last = IndexInt.Last(datasBySequences.Count);
                // Null when no rows were loaded; otherwise the entry at the index IndexInt.Last
                // gives.
                return 0 < datasBySequences.Count ? datasBySequences[last] : null;
            }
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
            var tables = configurationDao.gameDatascriptDao.GetDataItemUpgrades();

            foreach (var item in tables)
            {
                // datas.Add runs before the list add and throws ArgumentException on a repeated
                // level, so the list never holds two rows of one level.
                datas.Add(item.itemUpgradeLevel, item);
                datasBySequences.Add(item);
            }

            // Sorting after the loop orders the full set once; ComparisonByEnhanceLevel compares
            // itemUpgradeLevel in ascending order.
            datasBySequences.Sort(ComparisonByEnhanceLevel);
        }

        private int ComparisonByEnhanceLevel(DataItemUpgrade x, DataItemUpgrade y)
        {
            return x.itemUpgradeLevel.CompareTo(y.itemUpgradeLevel);
        }

        #endregion
    }
}
