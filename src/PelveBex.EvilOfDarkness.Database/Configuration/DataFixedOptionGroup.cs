/*
 * Row pairing a long fixedOptionGroupId with an optionDivision integer.
 */
namespace PelveBex.EvilOfDarkness.Database.Configuration
{
	public class DataFixedOptionGroup
	{
		public long fixedOptionGroupId;
		public int optionDivision;
	}
}
