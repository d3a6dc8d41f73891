/*
 * Row holding one long optionRandomGroupId, read by GetDataRandomOptionChanges.
 */
namespace PelveBex.EvilOfDarkness.Database.Configuration
{
	public class DataRandomOptionChange
	{
		public long optionRandomGroupId;
	}
}
