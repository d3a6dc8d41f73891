/*
 * Row holding groupType, a requiredClass string and an integer dropRate.
 */
namespace PelveBex.EvilOfDarkness.Database.Configuration
{
	public class DataAddReward
	{
		public int groupType;
		public string requiredClass;
		public int dropRate;
	}
}
