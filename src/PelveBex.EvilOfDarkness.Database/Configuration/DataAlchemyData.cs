/*
 * Row keyed by alchemyId; most descriptors are strings, itemDivision is an integer, noxItem a
 * flag.
 */
namespace PelveBex.EvilOfDarkness.Database.Configuration
{
	public class DataAlchemyData
	{
		public int alchemyId;
		public string alchemyType;
		public int itemDivision;
		public string equipType;
		public string itemSetType;
		public bool noxItem;
		public string grade;
		public string possibleConversionType;
	}
}
