/*
 * Row holding one long optionAttributeId, the key DataOptionGroup points to.
 */
namespace PelveBex.EvilOfDarkness.Database.Configuration
{
	public class DataOptionAttribute
	{
		public long optionAttributeId;
	}
}
