/*
 * Servant row: code, pieceTypeCode and a summonGrade held as a string.
 */
namespace PelveBex.EvilOfDarkness.Database.Configuration
{
	public class DataServant
	{
		public int generalTypeCode;
		public int pieceTypeCode;
		public string summonGrade;
	}
}
