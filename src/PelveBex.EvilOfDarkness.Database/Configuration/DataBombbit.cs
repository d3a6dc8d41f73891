/*
 * Row declaring one integer generalTypeCode, read by GetDataBombbits.
 */
namespace PelveBex.EvilOfDarkness.Database.Configuration
{
	public class DataBombbit
	{
		public int generalTypeCode;
	}
}
