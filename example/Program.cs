/*
 * Builds a fresh SQLite configuration database in the temp folder, points DaoManager's connection
 * string at it, and fills it from two SQL scripts. It then initializes the server configuration
 * and game datascript singletons and prints sample lookups. The steps run in a fixed order: file,
 * connection string, scripts, the two Initialize calls, then lookups.
 */
using System;
using System.IO;
using Microsoft.Data.Sqlite;
using PelveBex.EvilOfDarkness;
using PelveBex.EvilOfDarkness.Database;
using PelveBex.EvilOfDarkness.Server.Configuration;


// The host's part: make the configuration database, name it in the setting, initialize, look up.
string path = Path.Combine(Path.GetTempPath(), "eod-example-configuration.db");
// Deleting first gives each run an empty file; File.Delete does not throw when the file is absent.
File.Delete(path);
DaoManager.Instance.ConnectionString = "Data Source=" + path;
using (var connection = new SqliteConnection(DaoManager.Instance.ConnectionString))
{
	connection.Open();
	// Scripts run in array order, each read whole from the application's base directory and sent
	// as one command text.
	foreach (string file in new[] { "Configuration.sql", "SampleData.sql" })
	{
		var command = connection.CreateCommand();
		command.CommandText = File.ReadAllText(Path.Combine(AppContext.BaseDirectory, file));
		command.ExecuteNonQuery();
	}
}

ServerConfigurationManager.Instance.Initialize();
var manager = ServerConfigurationManager.Instance;

foreach (var server in manager.ChattingServers.Datas)
	Console.WriteLine("chatting server " + server.serverId);
Console.WriteLine("game database " + manager.GameDatabases.Get(1).databaseId);

var date = new DateTime(2026, 12, 10);
var season = manager.OccupationWarSeasons.Get(eOccupationWarMode.Normal, date);
Console.WriteLine("occupation war season on " + date.ToString("yyyy-MM-dd") + ": " + season.seasonNumber
	+ " (next: " + manager.OccupationWarSeasons.GetNext(eOccupationWarMode.Normal, date).seasonNumber + ")");

GameDatascriptManager.Instance.Initialize();
var stages = GameDatascriptManager.Instance.GetTable<WestAreaStageTable>();
// The one stage taken from First supplies the generalTypeCode that keys both Next and the
// Berserker reward lookup below.
var stage = stages.First;
Console.WriteLine("west-area stage " + stage.generalTypeCode + " (act " + stage.actNumber + "), next " + stages.Next(stage.generalTypeCode).generalTypeCode);
foreach (var reward in GameDatascriptManager.Instance.GetTable<WestAreaStageRewardTable>().Get(stage.generalTypeCode, eCharacterClass.Berserker))
	Console.WriteLine("  Berserker reward " + reward.rewardGeneralCode);
