/*
 * Registers WestAreaStageRewardTable with the update base under that type's name, and builds a new
 * table instance for each version it is asked for.
 */
namespace PelveBex.EvilOfDarkness.Server.Configuration
{
    public sealed class WestAreaStageRewardStore : Common.AbstractUpdate<WestAreaStageRewardTable>
    {
        public WestAreaStageRewardStore()
            : base(typeof(WestAreaStageRewardTable).Name)
        {
        }

        public override Common.ISameVersion NewVersionData(long version)
        {
            return new WestAreaStageRewardTable(version);
        }
    }
}
