/*
 * Row keyed by extendGrade, returned by GetDataInvenExtends.
 */
namespace PelveBex.EvilOfDarkness.Database.Configuration
{
	public class DataInvenExtend
	{
		public int extendGrade;
	}
}
