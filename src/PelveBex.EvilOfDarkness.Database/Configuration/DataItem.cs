/*
 * Item row: integer generalTypeCode with an equipType held as a string.
 */
namespace PelveBex.EvilOfDarkness.Database.Configuration
{
	public class DataItem
	{
		public int generalTypeCode;
		public string equipType;
	}
}
