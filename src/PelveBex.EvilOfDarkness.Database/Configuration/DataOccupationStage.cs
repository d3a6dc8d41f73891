/*
 * Stage row pairing generalTypeCode with an occupationType integer.
 */
namespace PelveBex.EvilOfDarkness.Database.Configuration
{
	public class DataOccupationStage
	{
		public int generalTypeCode;
		public int occupationType;
	}
}
