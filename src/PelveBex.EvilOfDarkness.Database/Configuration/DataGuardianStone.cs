/*
 * Guardian stone row keyed by a single integer index.
 */
namespace PelveBex.EvilOfDarkness.Database.Configuration
{
	public class DataGuardianStone
	{
		public int index;
	}
}
