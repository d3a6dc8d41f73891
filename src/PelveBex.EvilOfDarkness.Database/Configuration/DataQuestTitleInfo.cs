/*
 * Quest title row declaring one generalTypeCode.
 */
namespace PelveBex.EvilOfDarkness.Database.Configuration
{
	public class DataQuestTitleInfo
	{
		public int generalTypeCode;
	}
}
