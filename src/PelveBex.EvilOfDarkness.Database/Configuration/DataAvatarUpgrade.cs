/*
 * Row linking avatarUpgradeGroupId to an integer avatarEnchantType.
 */
namespace PelveBex.EvilOfDarkness.Database.Configuration
{
	public class DataAvatarUpgrade
	{
		public int avatarUpgradeGroupId;
		public int avatarEnchantType;
	}
}
