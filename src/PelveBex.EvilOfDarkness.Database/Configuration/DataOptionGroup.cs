/*
 * Row linking a long optionGroupId to a long optionAttributeId.
 */
namespace PelveBex.EvilOfDarkness.Database.Configuration
{
	public class DataOptionGroup
	{
		public long optionGroupId;
		public long optionAttributeId;
	}
}
