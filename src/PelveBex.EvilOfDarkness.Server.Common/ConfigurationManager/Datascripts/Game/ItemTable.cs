/*
 * Keeps item rows from the game datascript DAO keyed by generalTypeCode. It offers a direct lookup
 * by that code and a scan that matches rows by their equipType text parsed as eEquipType.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using PelveBex.EvilOfDarkness.Database.Configuration;


namespace PelveBex.EvilOfDarkness.Server.Configuration
{
    /// <summary>
    /// ItemTable
    /// </summary>
    public sealed class ItemTable : GameDatascriptTable
    {
        #region Fields /////////////////////////////////////////////////////////////////////////////

        private Dictionary<int, DataItem> datas = new Dictionary<int, DataItem>();
        private long version = 0;

        #endregion

        #region Constructors

        public ItemTable(long version)
        {
            this.version = version;
        }

        #endregion

        #region Methods ////////////////////////////////////////////////////////////////////////////

        /// <summary>
        /// typeCode is compared with generalTypeCode, the dictionary key; unknown codes give null.
        /// </summary>
        public DataItem Get(int typeCode)
        {
            return datas.TryGetValue(typeCode, out DataItem data) ? data : null;
        }

        /// <summary>
        /// Returns the first row, in dictionary enumeration order, whose equipType parses to
        /// itemType, or null if no row does.
        /// </summary>
        public DataItem Get(eEquipType itemType)
        {
            return datas.Values.FirstOrDefault(target =>
            {
                // Parsing ignores case; a null equipType, or text that names no eEquipType member,
                // makes Enum.Parse throw, which aborts the whole search. Each call parses every
                // row it visits again.
                var type = (eEquipType)Enum.Parse(typeof(eEquipType), target.equipType, true);
                return (type == itemType);
            });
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
            var dataList = configurationDao.gameDatascriptDao.GetDataItems();

            foreach (var data in dataList)
            {
                datas.Add(data.generalTypeCode, data);
            }
        }

        #endregion
    }
}
