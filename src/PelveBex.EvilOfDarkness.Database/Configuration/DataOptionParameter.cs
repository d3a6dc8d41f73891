/*
 * Parameter row keyed by a single optionDivision.
 */
namespace PelveBex.EvilOfDarkness.Database.Configuration
{
	public class DataOptionParameter
	{
		public int optionDivision;
	}
}
