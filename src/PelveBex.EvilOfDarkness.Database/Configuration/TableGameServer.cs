/*
 * Carries one game server id as a public, mutable ushort field.
 */
namespace PelveBex.EvilOfDarkness.Database.Configuration
{
	public class TableGameServer
	{
		public ushort serverId;
	}
}
