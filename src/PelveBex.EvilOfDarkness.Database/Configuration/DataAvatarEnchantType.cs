/*
 * Row pairing avatarEnchantType with currentEnchantLevel, both plain integers.
 */
namespace PelveBex.EvilOfDarkness.Database.Configuration
{
	public class DataAvatarEnchantType
	{
		public int avatarEnchantType;
		public int currentEnchantLevel;
	}
}
