/*
 * Tutorial row pairing generalTypeCode with an integer questType.
 */
namespace PelveBex.EvilOfDarkness.Database.Configuration
{
	public class DataTutorialData
	{
		public int generalTypeCode;
		public int questType;
	}
}
