/*
 * Loads every guardian-stone remove-option-group row from the game datascript DAO into a
 * dictionary keyed by removeOptionGroup and serves lookups by that key; the version given to the
 * constructor is read back only by IsSameVersion.
 */
using System.Collections.Generic;

using PelveBex.EvilOfDarkness.Database.Configuration;


namespace PelveBex.EvilOfDarkness.Server.Configuration
{
    /// <summary>
    /// GuardianStoneRemoveOptionGroupTable
    /// </summary>
    public sealed class GuardianStoneRemoveOptionGroupTable : GameDatascriptTable
    {
        #region Fields /////////////////////////////////////////////////////////////////////////////

        private Dictionary<long, DataGuardianStoneRemoveOptionGroup> datas = new Dictionary<long, DataGuardianStoneRemoveOptionGroup>();
        private long version = 0;

        #endregion

        #region Constructors

        public GuardianStoneRemoveOptionGroupTable(long version)
        {
            this.version = version;
        }

        #endregion

        #region Methods ////////////////////////////////////////////////////////////////////////////

        /// <summary>
        /// Returns null rather than throwing for a group number that was never loaded, which
        /// includes every call made before SetupDatas has filled the table.
        /// </summary>
        public DataGuardianStoneRemoveOptionGroup GetDataGuardianStoneRemoveOptionGroup(long removeOptionGroup)
        {
            if (!datas.ContainsKey(removeOptionGroup))
            {
                return null;
            }

            return datas[removeOptionGroup];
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
            // Rows are only added, never cleared; Dictionary.Add throws ArgumentException when two
            // rows share a removeOptionGroup, so that column must be unique in the source.
            var tables = configurationDao.gameDatascriptDao.GetDataGuardianStoneRemoveOptionGroups();

            foreach (var item in tables)
            {
                datas.Add(item.removeOptionGroup, item);
            }
        }

        #endregion
    }
}
