/*
 * Builds a throwaway SQLite configuration database for tests and seeds it with rows. Create must
 * run first: it points the shared DaoManager connection string at a new temp file, and Insert and
 * any table under test read that same global setting.
 */
using System;
using System.IO;
using System.Linq;
using Dapper;
using Microsoft.Data.Sqlite;
using PelveBex.EvilOfDarkness.Database;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace PelveBex.EvilOfDarkness.Server.Configuration.Tests
{
	/// <summary>
	/// A fresh configuration database file made from the shipped schema, named by the connection-string setting.
	/// </summary>
	public static class TestDatabase
	{
		public static void Create()
		{
			// A new GUID per call keeps each test's file separate, so rows from one test never
			// show up in the next.
			string path = Path.Combine(Path.GetTempPath(), "eod-configuration-" + Guid.NewGuid().ToString("N") + ".db");
			DaoManager.Instance.ConnectionString = "Data Source=" + path;
			using (var connection = new SqliteConnection(DaoManager.Instance.ConnectionString))
				connection.Execute("BEGIN;" + File.ReadAllText("Configuration.sql") + "COMMIT;");
		}

		public static void Insert(string table, params object[] rows)
		{
			using (var connection = new SqliteConnection(DaoManager.Instance.ConnectionString))
			{
				foreach (object row in rows)
				{
					string[] columns = row.GetType().GetProperties().Select(property => property.Name).ToArray();
					connection.Execute(string.Format("INSERT INTO {0} (\"{1}\") VALUES (@{2})", table, string.Join("\", \"", columns), string.Join(", @", columns)), row);
				}
			}
		}
	}
}
