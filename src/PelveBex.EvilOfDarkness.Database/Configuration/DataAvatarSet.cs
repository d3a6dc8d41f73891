/*
 * Avatar set row declaring a single avatarSetIndex field.
 */
namespace PelveBex.EvilOfDarkness.Database.Configuration
{
	public class DataAvatarSet
	{
		public int avatarSetIndex;
	}
}
