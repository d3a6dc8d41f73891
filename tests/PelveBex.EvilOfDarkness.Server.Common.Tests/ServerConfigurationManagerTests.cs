/*
 * Checks the singleton ServerConfigurationManager against server, database and occupation-war
 * season tables in the test database. Instance is shared, so each test writes its rows first and
 * then calls Initialize through the helper, which reloads the singleton and returns it. The tests
 * cover lookups by id, null Datas for empty tables, game-server rows read at call time, the packed
 * game-server id, and season lookups by number and by date.
 */
using System;
using System.Linq;
using PelveBex.EvilOfDarkness.Server.Configuration.ServiceData;
using Xunit;

namespace PelveBex.EvilOfDarkness.Server.Configuration.Tests
{
	public class ServerConfigurationManagerTests
	{
		/// <summary>
		/// Called only after a test's inserts, because the manager reads the rows when Initialize
		/// runs.
		/// </summary>
		private static ServerConfigurationManager Initialize()
		{
			ServerConfigurationManager.Instance.Initialize();
			return ServerConfigurationManager.Instance;
		}

		[Fact]
		public void ServerTablesGiveTheirRowsById()
		{
			TestDatabase.Create();
			foreach (string table in new[] { "TableChattingServer", "TablePartyServer", "TableRankingServer", "TableOccupationWarServer" })
				TestDatabase.Insert(table, new { serverId = 257 }, new { serverId = 258 });
			TestDatabase.Insert("TableGameDatabase", new { databaseId = 1 }, new { databaseId = 2 });

			var manager = Initialize();

			Assert.Equal(258, manager.ChattingServers.Get(258).serverId);
			Assert.Equal(257, manager.PartyServers.Get(257).serverId);
			Assert.Equal(258, manager.RankingServers.Get(258).serverId);
			Assert.Equal(257, manager.OccupationWarServers.Get(257).serverId);
			Assert.Null(manager.ChattingServers.Get(259));
			Assert.Equal(2, manager.OccupationWarServers.Datas.Length);
			Assert.Equal(2, manager.GameDatabases.Get(2).databaseId);
			Assert.Equal(new byte[] { 1, 2 }, manager.GameDatabases.Datas.Select(row => row.databaseId).OrderBy(id => id));
		}

		[Fact]
		public void EmptyServerTablesGiveNoDatas()
		{
			TestDatabase.Create();

			var manager = Initialize();

			// Empty tables give null Datas, not an empty array.
			Assert.Null(manager.ChattingServers.Datas);
			Assert.Null(manager.GameDatabases.Datas);
		}

		[Fact]
		public void GameServersAreReadOnEachCallAndServerIdsSplit()
		{
			TestDatabase.Create();
			TestDatabase.Insert("TableGameServer", new { serverId = 0x0102 });
			var gameServers = Initialize().GameServers;

			// The second insert is made without calling Initialize again, yet Datas then has two
			// rows. Game-server rows are therefore read on each access rather than kept from
			// Initialize.
			Assert.Single(gameServers.Datas);
			TestDatabase.Insert("TableGameServer", new { serverId = 0x0103 });
			Assert.Equal(2, gameServers.Datas.Length);

			// The id packs the database id in the high byte and the server number in the low byte,
			// so 2 and 3 give 0x0203. ToSeperate splits 0x0203 back into 2 and 3.
			Assert.Equal(0x0203, GameServerTable.ToServerID(2, 3));
			GameServerTable.ToSeperate(0x0203, out byte databaseId, out byte serverNumber);
			Assert.Equal(2, databaseId);
			Assert.Equal(3, serverNumber);
		}

		[Fact]
		public void OccupationWarSeasonsFollowSeasonNumbersAndDates()
		{
			TestDatabase.Create();
			// Mode 1 seasons go in out of number order. A mode 2 row and a mode 0 row numbered 9
			// sit beside them.
			TestDatabase.Insert("TableOccupationWarSeason",
				new { mode = 1, seasonNumber = 2, endDatetime = new DateTime(2026, 2, 28) },
				new { mode = 1, seasonNumber = 1, endDatetime = new DateTime(2026, 1, 31) },
				new { mode = 1, seasonNumber = 3, endDatetime = new DateTime(2026, 3, 31) },
				new { mode = 2, seasonNumber = 7, endDatetime = new DateTime(2026, 12, 31) },
				new { mode = 0, seasonNumber = 9, endDatetime = new DateTime(2026, 12, 31) });
			var seasons = Initialize().OccupationWarSeasons;
			var normal = eOccupationWarMode.Normal;
			var february = new DateTime(2026, 2, 10);

			Assert.Equal(new DateTime(2026, 2, 28), seasons.Get(normal, 2).endDatetime);
			// The probe date falls after season 1 ends and before season 2 ends, so it lies in
			// season 2. Previous and next by date are then seasons 1 and 3.
			Assert.Equal(2, seasons.Get(normal, february).seasonNumber);
			Assert.Equal(1, seasons.GetFirst(normal).seasonNumber);
			Assert.Equal(3, seasons.GetLast(normal).seasonNumber);
			Assert.Equal(1, seasons.GetPrevious(normal, 2).seasonNumber);
			Assert.Equal(3, seasons.GetNext(normal, 2).seasonNumber);
			Assert.Null(seasons.GetNext(normal, 3));
			Assert.Equal(1, seasons.GetPrevious(normal, february).seasonNumber);
			Assert.Equal(3, seasons.GetNext(normal, february).seasonNumber);
			// A date lookup without a mode gathers the covering season of each mode, 2 and 7. The
			// mode 0 row numbered 9 is not among them.
			Assert.Equal(new[] { 2, 7 }, seasons.Get(february).Select(season => season.seasonNumber).OrderBy(number => number));
			Assert.Null(seasons.Get(eOccupationWarMode.None, 9));
			// A date past the last season's end gives null.
			Assert.Null(seasons.Get(normal, new DateTime(2026, 4, 1)));
		}

		[Fact]
		public void InitializeAgainReadsTheChangedRows()
		{
			TestDatabase.Create();
			TestDatabase.Insert("TableChattingServer", new { serverId = 1 });
			Initialize();
			TestDatabase.Insert("TableChattingServer", new { serverId = 2 });

			var manager = Initialize();

			// Calling Initialize again picks up the row added after the first call.
			Assert.Equal(2, manager.ChattingServers.Datas.Length);
		}
	}
}
