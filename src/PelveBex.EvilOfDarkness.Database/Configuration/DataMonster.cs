/*
 * Monster row with a single generalTypeCode, read by GetDataMonsters.
 */
namespace PelveBex.EvilOfDarkness.Database.Configuration
{
	public class DataMonster
	{
		public int generalTypeCode;
	}
}
