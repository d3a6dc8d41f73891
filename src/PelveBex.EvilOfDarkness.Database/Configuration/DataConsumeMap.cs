/*
 * Row with integer and string stageTypeAbleGroup fields plus a consumeCountLimit.
 */
namespace PelveBex.EvilOfDarkness.Database.Configuration
{
	public class DataConsumeMap
	{
		public int stageTypeAbleGroupId;
		public string stageTypeAbleGroup;
		public int consumeCountLimit;
	}
}
