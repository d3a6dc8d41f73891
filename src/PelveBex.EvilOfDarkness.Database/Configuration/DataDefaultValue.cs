/*
 * Row declaring one generalTypeCode, read by GetDataDefaultValues.
 */
namespace PelveBex.EvilOfDarkness.Database.Configuration
{
	public class DataDefaultValue
	{
		public int generalTypeCode;
	}
}
