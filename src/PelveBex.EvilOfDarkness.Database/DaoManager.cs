using PelveBex.EvilOfDarkness.Database.Configuration;


namespace PelveBex.EvilOfDarkness.Database
{
	/// <summary>
	/// 데이타베이스 접근 관리자
	/// - 호스트가 설정 관리자들을 초기화하기 전에 ConnectionString을 지정
	/// </summary>
	public sealed class DaoManager
	{
		private static readonly DaoManager instance = new DaoManager();


		/// <summary>
		/// 유일 객체 접근 프로퍼티
		/// </summary>
		public static DaoManager Instance
		{
			get
			{
				return instance;
			}
		}

		/// <summary>
		/// 설정 데이타베이스(SQLite) 연결 문자열 (예: "Data Source=Configuration.db")
		/// </summary>
		public string ConnectionString { get; set; }

		public ConfigurationDao Configuration
		{
			get
			{
				return new ConfigurationDao(this.ConnectionString);
			}
		}
	}
}
