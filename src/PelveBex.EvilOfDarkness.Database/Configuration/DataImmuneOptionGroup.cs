/*
 * Row with a single long immuneOptionGroup, read by GetDataImmuneOptionGroups.
 */
namespace PelveBex.EvilOfDarkness.Database.Configuration
{
	public class DataImmuneOptionGroup
	{
		public long immuneOptionGroup;
	}
}
