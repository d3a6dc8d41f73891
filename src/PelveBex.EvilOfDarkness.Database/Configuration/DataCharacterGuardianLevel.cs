/*
 * Row whose single field, guardianlevel, is read by GetDataCharacterGuardianLevels.
 */
namespace PelveBex.EvilOfDarkness.Database.Configuration
{
	public class DataCharacterGuardianLevel
	{
		public int guardianlevel;
	}
}
