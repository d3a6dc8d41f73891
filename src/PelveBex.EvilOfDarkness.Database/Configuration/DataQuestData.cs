/*
 * Quest row pairing questGroupId with generalTypeCode.
 */
namespace PelveBex.EvilOfDarkness.Database.Configuration
{
	public class DataQuestData
	{
		public int questGroupId;
		public int generalTypeCode;
	}
}
