/*
 * Rift stage row: generalTypeCode, grade and waveNumberLv integers.
 */
namespace PelveBex.EvilOfDarkness.Database.Configuration
{
	public class DataRiftStage
	{
		public int generalTypeCode;
		public int grade;
		public int waveNumberLv;
	}
}
