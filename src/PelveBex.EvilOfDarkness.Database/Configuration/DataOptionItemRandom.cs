/*
 * Row pairing a long optionRandomGroupId with an optionDivision integer.
 */
namespace PelveBex.EvilOfDarkness.Database.Configuration
{
	public class DataOptionItemRandom
	{
		public long optionRandomGroupId;
		public int optionDivision;
	}
}
