/*
 * Upgrade row declaring one itemUpgradeLevel integer.
 */
namespace PelveBex.EvilOfDarkness.Database.Configuration
{
	public class DataItemUpgrade
	{
		public int itemUpgradeLevel;
	}
}
