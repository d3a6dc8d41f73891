/*
 * Loads every immune-option-group row from the game datascript DAO into a dictionary keyed by
 * immuneOptionGroup and returns rows by that long key; the version from the constructor only feeds
 * IsSameVersion.
 */
using System.Collections.Generic;

using PelveBex.EvilOfDarkness.Database.Configuration;


namespace PelveBex.EvilOfDarkness.Server.Configuration
{
    /// <summary>
    /// ImmuneOptionGroupTable
    /// </summary>
    public sealed class ImmuneOptionGroupTable : GameDatascriptTable
    {
        #region Fields /////////////////////////////////////////////////////////////////////////////

        private Dictionary<long, DataImmuneOptionGroup> datas = new Dictionary<long, DataImmuneOptionGroup>();
        private long version = 0;

        #endregion

        #region Constructors

        public ImmuneOptionGroupTable(long version)
        {
            this.version = version;
        }

        #endregion

        #region Methods ////////////////////////////////////////////////////////////////////////////

        /// <summary>
        /// Yields null for a group that was not loaded, and for every key before SetupDatas has
        /// run.
        /// </summary>
        public DataImmuneOptionGroup GetDataImmuneOptionGroup(long immuneOptionGroup)
        {
            if (!datas.ContainsKey(immuneOptionGroup))
            {
                return null;
            }

            return datas[immuneOptionGroup];
        }

        #endregion

        #region Overrides //////////////////////////////////////////////////////////////////////////

        /// <summary>
        /// True only for the exact version given to the constructor.
        /// </summary>
        public override bool IsSameVersion(long version)
        {
            return (this.version == version);
        }

        #endregion

        #region For Server /////////////////////////////////////////////////////////////////////////

        protected override void SetupDatas()
        {
            var tables = configurationDao.gameDatascriptDao.GetDataImmuneOptionGroups();

            foreach (var item in tables)
            {
                // Rows are added without clearing; a repeated immuneOptionGroup makes
                // Dictionary.Add throw ArgumentException, ending the load at that row.
                datas.Add(item.immuneOptionGroup, item);
            }
        }

        #endregion
    }
}
