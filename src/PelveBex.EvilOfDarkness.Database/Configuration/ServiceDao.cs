using System.Collections.Generic;


namespace PelveBex.EvilOfDarkness.Database.Configuration
{
	/// <summary>
	/// 서비스 설정 DAO: 행 클래스 T와 같은 이름의 테이블을 조회
	/// </summary>
	public sealed class ServiceDao<T>
	{
		private readonly ConfigurationDao configurationDao;


		internal ServiceDao(ConfigurationDao configurationDao)
		{
			this.configurationDao = configurationDao;
		}

		public IList<T> Select()
		{
			return this.configurationDao.Select<T>();
		}
	}
}
