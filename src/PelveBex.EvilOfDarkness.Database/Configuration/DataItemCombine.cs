/*
 * Row keyed by combineGroupId, returned by GetDataItemCombines.
 */
namespace PelveBex.EvilOfDarkness.Database.Configuration
{
	public class DataItemCombine
	{
		public int combineGroupId;
	}
}
