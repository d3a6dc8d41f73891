/*
 * Carries one ranking server id as a public ushort field.
 */
namespace PelveBex.EvilOfDarkness.Database.Configuration
{
	public class TableRankingServer
	{
		public ushort serverId;
	}
}
