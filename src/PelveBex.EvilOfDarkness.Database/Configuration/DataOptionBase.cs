/*
 * Base option row keyed by a single optionCode.
 */
namespace PelveBex.EvilOfDarkness.Database.Configuration
{
	public class DataOptionBase
	{
		public int optionCode;
	}
}
