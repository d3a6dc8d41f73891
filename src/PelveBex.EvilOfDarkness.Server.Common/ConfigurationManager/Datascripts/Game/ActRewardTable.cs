/*
 * Holds act reward rows keyed by act general code, loaded once through the inherited DAO. They can
 * be found directly by that code, or by scanning for a row whose stage type string and act number
 * match an in-game mode and an act.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using PelveBex.EvilOfDarkness.Database.Configuration;


namespace PelveBex.EvilOfDarkness.Server.Configuration
{
	/// <summary>
	/// 스테이지 보상 테이블
	/// </summary>
	public sealed class ActRewardTable : GameDatascriptTable
	{
		/// <summary>
		/// The key is actGeneralCode; a duplicate code throws ArgumentException during SetupDatas.
		/// </summary>
		private Dictionary<int, DataActRewardInfo> datas = new Dictionary<int, DataActRewardInfo>();	// <genenralTypeCode, info>
		private long version = 0L;		// 데이타 버전

		public ActRewardTable(long version)
		{
			this.version = version;
		}

		/// <summary>
		/// 스테이지 보상 데이터 (Type Code로 검색)
		/// </summary>
		public DataActRewardInfo GetData(int typeCode)
		{
			DataActRewardInfo data;
			return (this.datas.TryGetValue(typeCode, out data)) ? data : null;
		}

		/// <summary>
		/// 스테이지 보상 데이터 (인게임 모드로 검색)
		/// </summary>
		public DataActRewardInfo GetData(TableEnum.eInGameMode stageType, sbyte actNumber = 1)
		{
			return this.datas.Values.FirstOrDefault(target =>
				{
					// eStageType is parsed case-insensitively for every row on every call. A
					// string that names no eInGameMode value makes Enum.Parse throw from inside
					// the lookup.
					bool isSameInGameMode = ((TableEnum.eInGameMode)System.Enum.Parse(typeof(TableEnum.eInGameMode), target.eStageType, true) == stageType) ? true : false;
					// With the default act number 1, a call that passes only the mode finds that
					// mode's act 1 row.
					bool isSameAct = (target.actNo == actNumber) ? true : false;
					return (isSameInGameMode && isSameAct) ? true : false;
				});
		}

		public override bool IsSameVersion(long version)
		{
			return (this.version == version);
		}

		protected override void SetupDatas()
		{
			Debug.Assert(this.configurationDao != null);
			// A missing DAO or a null row list leaves the table empty, so both GetData overloads
			// return null.
			if (this.configurationDao == null)
				return;

			IList<DataActRewardInfo> dataList = this.configurationDao.gameDatascriptDao.GetDataActRewardInfos();
			if (dataList == null)
				return;

			foreach (DataActRewardInfo data in dataList)
			{
				this.datas.Add(data.actGeneralCode, data);
			}
		}
	}

}
