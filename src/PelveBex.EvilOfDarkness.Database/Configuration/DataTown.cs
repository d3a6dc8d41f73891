/*
 * Town row pairing generalTypeCode with an integer stageType.
 */
namespace PelveBex.EvilOfDarkness.Database.Configuration
{
	public class DataTown
	{
		public int generalTypeCode;
		public int stageType;
	}
}
