/*
 * Loads rift stage reward rows from the configuration DAO into a map keyed by rewardGeneralCode
 * and serves single-row lookups that return null for unknown codes.
 */
using System.Collections.Generic;
using PelveBex.EvilOfDarkness.Database.Configuration;
using TableEnum;

namespace PelveBex.EvilOfDarkness.Server.Configuration
{
	public sealed class RiftStageRewardTable : GameDatascriptTable
	{
		private Dictionary<int, DataRiftStageReward> datas = new Dictionary<int, DataRiftStageReward>();
		private long version = 0;
		
		public RiftStageRewardTable(long version)
		{
			this.version = version;
		}

		/// <summary>
		/// Returns null for an unknown reward code.
		/// </summary>
		public DataRiftStageReward GetDataRiftStageReward(int rewardGeneralCode)
		{
			if (!datas.ContainsKey(rewardGeneralCode))
			{
				return null;
			}
			return datas[rewardGeneralCode];
		}

		public override bool IsSameVersion(long version)
		{
			return this.version == version;
		}

		/// <summary>
		/// Reward codes must be unique; Add throws on a repeat and loading stops there.
		/// </summary>
		protected override void SetupDatas()
		{
			IList<DataRiftStageReward> enumerable = configurationDao.gameDatascriptDao.GetDataRiftStageRewards();
			foreach (DataRiftStageReward data in enumerable)
			{
			    datas.Add(data.rewardGeneralCode, data);
			}
		}
	}
}
