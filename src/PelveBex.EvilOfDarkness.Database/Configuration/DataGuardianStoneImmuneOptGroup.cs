/*
 * Row holding one long immuneOptionGroup, the same field DataImmuneOptionGroup declares.
 */
namespace PelveBex.EvilOfDarkness.Database.Configuration
{
	public class DataGuardianStoneImmuneOptGroup
	{
		public long immuneOptionGroup;
	}
}
