/*
 * Guild war reward row declaring one rewardGeneralCode.
 */
namespace PelveBex.EvilOfDarkness.Database.Configuration
{
	public class DataGuildWarReward
	{
		public int rewardGeneralCode;
	}
}
