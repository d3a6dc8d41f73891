/*
 * Character row with a single generalTypeCode, read by GetDataCharacters.
 */
namespace PelveBex.EvilOfDarkness.Database.Configuration
{
	public class DataCharacter
	{
		public int generalTypeCode;
	}
}
