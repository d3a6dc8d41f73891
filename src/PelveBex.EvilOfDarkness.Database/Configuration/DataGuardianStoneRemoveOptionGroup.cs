/*
 * Row holding one long removeOptionGroup, read by GetDataGuardianStoneRemoveOptionGroups.
 */
namespace PelveBex.EvilOfDarkness.Database.Configuration
{
	public class DataGuardianStoneRemoveOptionGroup
	{
		public long removeOptionGroup;
	}
}
