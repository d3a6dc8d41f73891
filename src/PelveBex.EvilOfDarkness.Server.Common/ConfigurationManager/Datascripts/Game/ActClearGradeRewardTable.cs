/*
 * Holds act clear grade reward rows keyed by act general code, loaded once through the inherited
 * DAO. Rows can be found by that code or by a linear scan on act number.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using PelveBex.EvilOfDarkness.Database.Configuration;


namespace PelveBex.EvilOfDarkness.Server.Configuration
{
	/// <summary>
	/// 스테이지 등급별 클리어 보상 데이터 테이블
	/// </summary>
	public sealed class ActClearGradeRewardTable : GameDatascriptTable
	{
		/// <summary>
		/// The key is actGeneralCode; a duplicate code throws ArgumentException during SetupDatas.
		/// </summary>
		private Dictionary<int, DataActClearGradeReward> datas = new Dictionary<int, DataActClearGradeReward>();	// <genenralTypeCode, info>
		private long version = 0L;		// 데이타 버전

		public ActClearGradeRewardTable(long version)
		{
			this.version = version;
		}

		/// <summary>
		/// 스테이지 등급별 클리어 보상 데이터
		/// </summary>
		public DataActClearGradeReward GetByTypeCode(int typeCode)
		{
			DataActClearGradeReward info;
			return (this.datas.TryGetValue(typeCode, out info)) ? info : null;
		}

		public DataActClearGradeReward GetByAct(sbyte actNumber)
		{
			// Scans every value. If several rows share an act number, the one returned depends on
			// the dictionary's enumeration order, which is unspecified.
			return this.datas.Values.FirstOrDefault(target => target.actNo == actNumber);
		}

		public override bool IsSameVersion(long version)
		{
			return (this.version == version);
		}

		protected override void SetupDatas()
		{
			Debug.Assert(this.configurationDao != null);
			// Without a DAO or a row list, loading stops and the table stays empty, so every
			// lookup returns null.
			if (this.configurationDao == null)
				return;

			IList<DataActClearGradeReward> dataList = this.configurationDao.gameDatascriptDao.GetDataActClearGradeRewards();
			if (dataList == null)
				return;

			foreach (DataActClearGradeReward data in dataList)
				this.datas.Add(data.actGeneralCode, data);
		}
	}

}
