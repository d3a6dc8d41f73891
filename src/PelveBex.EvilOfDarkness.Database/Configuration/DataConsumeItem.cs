/*
 * Consume-item row declaring a single resultItemId integer.
 */
namespace PelveBex.EvilOfDarkness.Database.Configuration
{
	public class DataConsumeItem
	{
		public int resultItemId;
	}
}
