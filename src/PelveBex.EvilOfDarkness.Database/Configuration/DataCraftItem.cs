/*
 * Craft item row keyed by a single integer craftId.
 */
namespace PelveBex.EvilOfDarkness.Database.Configuration
{
	public class DataCraftItem
	{
		public int craftId;
	}
}
