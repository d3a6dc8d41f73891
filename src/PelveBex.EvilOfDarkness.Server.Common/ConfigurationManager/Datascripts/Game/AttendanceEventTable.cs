/*
 * Holds only a version for attendance event data; SetupDatas reads no rows.
 */
using System.Diagnostics;
using PelveBex.EvilOfDarkness.Database.Configuration;
using PelveBex.EvilOfDarkness.Protocol.Common.Data;
using PelveBex.EvilOfDarkness.Server.Configuration;

namespace PelveBex.EvilOfDarkness.Server.Configuration
{
    public sealed class AttendanceEventTable : GameDatascriptTable
    {
        private long version = 0;


        public AttendanceEventTable(long version)
        {
            this.version = version;
        }

      


        /// <summary>
        /// Only checks that the DAO is present, asserting in debug builds. Nothing is loaded, so
        /// the version comparison is this table's only behavior.
        /// </summary>
        protected override void SetupDatas()
        {
            Debug.Assert(this.configurationDao != null);
            
            if (this.configurationDao == null)
                return;
        }


        public override bool IsSameVersion(long version)
        {
            return this.version == version;
        }
    }
}
