/*
 * Player level row keyed by a single level integer.
 */
namespace PelveBex.EvilOfDarkness.Database.Configuration
{
	public class DataPlayerLevelExperience
	{
		public int level;
	}
}
