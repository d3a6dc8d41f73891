/*
 * Game database row whose databaseId is a byte, so ids range 0–255.
 */
namespace PelveBex.EvilOfDarkness.Database.Configuration
{
	public class TableGameDatabase
	{
		public byte databaseId;
	}
}
