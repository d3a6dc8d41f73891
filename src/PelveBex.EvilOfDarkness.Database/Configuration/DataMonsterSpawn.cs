/*
 * Spawn row with a single generalTypeCode, read by GetDataMonsterSpawns.
 */
namespace PelveBex.EvilOfDarkness.Database.Configuration
{
	public class DataMonsterSpawn
	{
		public int generalTypeCode;
	}
}
