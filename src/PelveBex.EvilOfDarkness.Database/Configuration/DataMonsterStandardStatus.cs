/*
 * Monster status row keyed by a single level integer.
 */
namespace PelveBex.EvilOfDarkness.Database.Configuration
{
	public class DataMonsterStandardStatus
	{
		public int level;
	}
}
