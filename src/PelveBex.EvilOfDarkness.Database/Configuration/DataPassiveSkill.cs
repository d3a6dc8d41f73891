/*
 * Passive skill row declaring one skillCode.
 */
namespace PelveBex.EvilOfDarkness.Database.Configuration
{
	public class DataPassiveSkill
	{
		public int skillCode;
	}
}
