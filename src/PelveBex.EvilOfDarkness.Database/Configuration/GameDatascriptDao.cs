using System.Collections.Generic;


namespace PelveBex.EvilOfDarkness.Database.Configuration
{
	/// <summary>
	/// 게임 데이타스크립트 DAO
	/// - 멤버마다 행 클래스와 같은 이름의 테이블을 조회
	/// </summary>
	public sealed class GameDatascriptDao
	{
		private readonly ConfigurationDao configurationDao;


		internal GameDatascriptDao(ConfigurationDao configurationDao)
		{
			this.configurationDao = configurationDao;
		}

		public IList<DataDefaultValue> GetDataDefaultValues() { return this.configurationDao.Select<DataDefaultValue>(); }
		public IList<DataWestAreaStage> WestAreaStageTables { get { return this.configurationDao.Select<DataWestAreaStage>(); } }
		public IList<DataWestAreaStageReward> WestAreaStageRewardTables { get { return this.configurationDao.Select<DataWestAreaStageReward>(); } }
	}
}
