/*
 * Provides one shared ServerConfigurations object, rebuilt by Initialize and read through
 * properties that each return one server or season table. Initialize and every getter lock the
 * same configurations object, so a reader never sees the object while it is being cleared and
 * refilled. The lock covers only fetching the table reference, not any use of the table
 * afterwards.
 */
using System;
using PelveBex.EvilOfDarkness.Server.Configuration.ServiceData;


namespace PelveBex.EvilOfDarkness.Server.Configuration
{
	/// <summary>
	/// 서버 설정 관리자
	/// - 서버 설정을 데이타베이스에서 로딩하여 메모리 테이블을 생성 (시스템 시작 시 호출)
	/// </summary>
	public sealed class ServerConfigurationManager
	{
		/// <summary>
		/// 유일 객체 접근 프로퍼티
		/// </summary>
		public static ServerConfigurationManager Instance
		{
			get
			{
				// Creates the singleton lazily under a static lock, so concurrent first calls
				// share one instance.
				lock (lockObject)
				{
					if (singleton == null)
						singleton = new ServerConfigurationManager();

					return singleton;
				}
			}
		}


		private static readonly log4net.ILog logger = log4net.LogManager.GetLogger("ConfigurationManager");
		/// <summary>
		/// Also serves as the lock for Initialize and every table getter.
		/// </summary>
		private ServerConfigurations configurations = new ServerConfigurations();
		private static ServerConfigurationManager singleton = null;
		private static readonly object lockObject = new object();


		public ServerConfigurationManager()
		{
		}

		public void Initialize()
		{
			try
			{
				// Clear runs before Initialize under the same lock, so repeated calls rebuild the
				// tables without readers seeing the intermediate state.
				lock (this.configurations)
				{
					this.configurations.Clear();
					this.configurations.Initialize();
				}
			}
			catch (Exception e)
			{
				// Logs the message and rethrows, so startup code still sees the failure.
				logger.Error(e.Message);
				throw e;
			}
		}

		#region [서비스] - 채팅 서버 정보들
		/// <summary>
		/// 채팅 서버 테이블
		/// </summary>
		public ChattingServerTable ChattingServers
		{
			get
			{
				// Returns whatever table reference is current. A later Initialize may replace it,
				// and the reference a caller already holds is not updated.
				lock (this.configurations)
				{
					return this.configurations.chattingServerTable;
				}
			}
		}
		#endregion

		#region [서비스] - 게임 데이타베이스 정보들
		/// <summary>
		/// 게임 데이타베이스 서버 테이블
		/// </summary>
		public GameDatabaseTable GameDatabases
		{
			get
			{
				lock (this.configurations)
				{
					return this.configurations.gameDatabaseTable;
				}
			}
		}
		#endregion

		#region [서비스] - 게임 서버 정보들
		/// <summary>
		/// 게임 서버 테이블
		/// </summary>
		public GameServerTable GameServers
		{
			get
			{
				lock (this.configurations)
				{
					return this.configurations.gameServerTable;
				}
			}
		}
		#endregion

		#region [서비스] - 파티 서버 정보들
		public PartyServerTable PartyServers
		{
			get
			{
				lock (this.configurations)
				{
					return this.configurations.partyServerTable;
				}
			}
		}
		#endregion

		#region [서비스] - 점령전 서버 정보들
		public OccupationWarServerTable OccupationWarServers
		{
			get
			{
				lock (this.configurations)
				{
					return this.configurations.occupationWarServerTable;
				}
			}
		}

		public OccupationWarSeasonTable OccupationWarSeasons
		{
			get
			{
				lock (this.configurations)
				{
					return this.configurations.occupationWarSeasonTable;
				}
			}
		}
		#endregion

		#region [서비스] - 랭킹 서버 정보들
		/// <summary>
		/// 랭킹 서버 테이블
		/// </summary>
		public RankingServerTable RankingServers
		{
			get
			{
				lock (this.configurations)
				{
					return this.configurations.rankingServerTable;
				}
			}
		}
		#endregion
	}
}
