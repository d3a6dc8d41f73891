/*
 * Registers WestAreaStageTable with the update base under that type's name, and NewVersionData
 * builds a new WestAreaStageTable for each version it is asked for.
 */
namespace PelveBex.EvilOfDarkness.Server.Configuration
{
    public sealed class WestAreaStageStore : Common.AbstractUpdate<WestAreaStageTable>
    {
        public WestAreaStageStore()
            : base(typeof(WestAreaStageTable).Name)
        {
        }

        public override Common.ISameVersion NewVersionData(long version)
        {
            return new WestAreaStageTable(version);
        }
    }
}
