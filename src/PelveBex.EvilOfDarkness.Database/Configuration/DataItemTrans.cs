/*
 * Row keyed by transGroupId, returned by GetDataItemTranses.
 */
namespace PelveBex.EvilOfDarkness.Database.Configuration
{
	public class DataItemTrans
	{
		public int transGroupId;
	}
}
