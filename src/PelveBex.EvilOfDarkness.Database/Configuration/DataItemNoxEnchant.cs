/*
 * Row keyed by equipType and grade strings with an integer valueFlag.
 */
namespace PelveBex.EvilOfDarkness.Database.Configuration
{
	public class DataItemNoxEnchant
	{
		public string equipType;
		public string grade;
		public int valueFlag;
	}
}
