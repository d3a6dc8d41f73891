/*
 * Chatting server row; serverId is a ushort, and the example prints it for each server.
 */
namespace PelveBex.EvilOfDarkness.Database.Configuration
{
	public class TableChattingServer
	{
		public ushort serverId;
	}
}
