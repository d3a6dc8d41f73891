/*
 * Carries one occupation war server id as a public ushort field.
 */
namespace PelveBex.EvilOfDarkness.Database.Configuration
{
	public class TableOccupationWarServer
	{
		public ushort serverId;
	}
}
