/*
 * Decompose row pairing generalTypeCode with an itemTypeCode.
 */
namespace PelveBex.EvilOfDarkness.Database.Configuration
{
	public class DataItemDecompose
	{
		public int generalTypeCode;
		public int itemTypeCode;
	}
}
