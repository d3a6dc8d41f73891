/*
 * Loads configuration rows from a SQLite database through one shared query method. The constructor
 * stores the connection string and creates one ServiceDao per service table, each handed this
 * instance so its Select reaches Select<T> for its own row type. Select<T> opens a new connection
 * on every call and maps each column onto the row member of the same name with Dapper.
 */
using System.Collections.Generic;
using System.Linq;
using Dapper;
using Microsoft.Data.Sqlite;


namespace PelveBex.EvilOfDarkness.Database.Configuration
{
	/// <summary>
	/// 설정 데이타베이스 DAO
	/// - 행 클래스와 같은 이름의 테이블을 SQLite에서 조회 (열은 같은 이름의 필드로)
	/// </summary>
	public sealed class ConfigurationDao
	{
		/// <summary>
		/// Kept for the object's lifetime, so every Select&lt;T&gt; call opens its own connection
		/// with it.
		/// </summary>
		private readonly string connectionString;

		public readonly GameDatascriptDao gameDatascriptDao;

		public readonly ServiceDao<TableChattingServer> chattingServerDao;
		public readonly ServiceDao<TableGameDatabase> gameDatabaseDao;
		public readonly ServiceDao<TableGameServer> gameServerDao;
		public readonly ServiceDao<TablePartyServer> partyServerDao;
		public readonly ServiceDao<TableOccupationWarServer> occupationWarServerDao;
		public readonly ServiceDao<TableOccupationWarSeason> occupationWarSeasonDao;
		public readonly ServiceDao<TableRankingServer> rankingServerDao;


		public ConfigurationDao(string connectionString)
		{
			this.connectionString = connectionString;

			this.gameDatascriptDao = new GameDatascriptDao(this);

			// Each ServiceDao<T> holds this instance, and its Select returns Select<T>() for the
			// row type it was created with.
			this.chattingServerDao = new ServiceDao<TableChattingServer>(this);
			this.gameDatabaseDao = new ServiceDao<TableGameDatabase>(this);
			this.gameServerDao = new ServiceDao<TableGameServer>(this);
			this.partyServerDao = new ServiceDao<TablePartyServer>(this);
			this.occupationWarServerDao = new ServiceDao<TableOccupationWarServer>(this);
			this.occupationWarSeasonDao = new ServiceDao<TableOccupationWarSeason>(this);
			this.rankingServerDao = new ServiceDao<TableRankingServer>(this);
		}

		internal IList<T> Select<T>()
		{
			using (var connection = new SqliteConnection(this.connectionString))
			{
				// The table name is the row type's name, so ServiceDao<TableGameServer> queries
				// table "TableGameServer". ToList builds the list before the using block disposes
				// the connection.
				return connection.Query<T>("SELECT * FROM " + typeof(T).Name).ToList();
			}
		}
	}
}
