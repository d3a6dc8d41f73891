/*
 * Row pairing actGeneralCode with actNo, read by GetDataActClearGradeRewards.
 */
namespace PelveBex.EvilOfDarkness.Database.Configuration
{
	public class DataActClearGradeReward
	{
		public int actGeneralCode;
		public int actNo;
	}
}
