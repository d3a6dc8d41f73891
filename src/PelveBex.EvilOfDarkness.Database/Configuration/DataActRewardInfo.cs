/*
 * Row with actGeneralCode, actNo and an eStageType held as a string.
 */
namespace PelveBex.EvilOfDarkness.Database.Configuration
{
	public class DataActRewardInfo
	{
		public int actGeneralCode;
		public string eStageType;
		public int actNo;
	}
}
