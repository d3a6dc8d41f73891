/*
 * Base status row keyed by generalTypeCode, level and classType.
 */
namespace PelveBex.EvilOfDarkness.Database.Configuration
{
	public class DataPlayerBaseStatus
	{
		public int generalTypeCode;
		public int level;
		public int classType;
	}
}
