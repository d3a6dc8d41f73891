/*
 * Carries one party server id as a public ushort field.
 */
namespace PelveBex.EvilOfDarkness.Database.Configuration
{
	public class TablePartyServer
	{
		public ushort serverId;
	}
}
