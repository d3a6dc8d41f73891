/*
 * Row keyed by generalTypeCode, pairing a text string with adjustName and adjustChat flags.
 */
namespace PelveBex.EvilOfDarkness.Database.Configuration
{
	public class DataBanFilterText
	{
		public int generalTypeCode;
		public string text;
		public bool adjustName;
		public bool adjustChat;
	}
}
