/*
 * Caches the guardian stone rows from the game datascript DAO in a dictionary keyed by each row's
 * int index and hands them out through GetDataGuardianStone; the version given at construction is
 * compared in IsSameVersion.
 */
using System.Collections.Generic;

using PelveBex.EvilOfDarkness.Database.Configuration;


namespace PelveBex.EvilOfDarkness.Server.Configuration
{
    /// <summary>
    /// GuardianStoneTable
    /// </summary>
    public sealed class GuardianStoneTable : GameDatascriptTable
    {
        #region Fields /////////////////////////////////////////////////////////////////////////////

        private Dictionary<int, DataGuardianStone> datas = new Dictionary<int, DataGuardianStone>();
        private long version = 0;

        #endregion

        #region Constructors

        public GuardianStoneTable(long version)
        {
            this.version = version;
        }

        #endregion

        #region Methods ////////////////////////////////////////////////////////////////////////////

        /// <summary>
        /// Returns null for an index with no loaded row, so an unknown stone gives the caller no
        /// exception.
        /// </summary>
        public DataGuardianStone GetDataGuardianStone(int index)
        {
            if (!datas.ContainsKey(index))
            {
                return null;
            }

            return datas[index];
        }

        #endregion

        #region Overrides //////////////////////////////////////////////////////////////////////////

        public override bool IsSameVersion(long version)
        {
            // Equality test only; the stored version is set once in the constructor.
            return (this.version == version);
        }

        #endregion

        #region For Server /////////////////////////////////////////////////////////////////////////

        protected override void SetupDatas()
        {
            var tables = configurationDao.gameDatascriptDao.GetDataGuardianStones();

            foreach (var item in tables)
            {
                // A second row with the same index makes Dictionary.Add throw ArgumentException,
                // and the load stops there.
                datas.Add(item.index, item);
            }
        }

        #endregion
    }
}
