/*
 * Row linking gachaItemGroupCode to an itemCode, with a requiredClass string.
 */
namespace PelveBex.EvilOfDarkness.Database.Configuration
{
	public class DataAlchemyResultItemGroup
	{
		public int gachaItemGroupCode;
		public int itemCode;
		public string requiredClass;
	}
}
