/*
 * Avatar row with a single avatarIndex, read by GetDataAvatars.
 */
namespace PelveBex.EvilOfDarkness.Database.Configuration
{
	public class DataAvatar
	{
		public int avatarIndex;
	}
}
