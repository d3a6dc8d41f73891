/*
 * Groups event coupon reward rows by couponRewardGroup, and within each group by itemGtc, so a
 * group code yields an array of its reward rows, or null when the group is unknown.
 */
using System.Collections.Generic;
using System.Linq;


namespace PelveBex.EvilOfDarkness.Server.Configuration
{
	public sealed class EventCouponRewardTable : GameDatascriptTable
	{
		Dictionary<long, EventCouponReward> datas = new Dictionary<long, EventCouponReward> ();
		long version = 0;


		public EventCouponRewardTable(long version)
		{
			this.version = version;
		}


		public Database.Configuration.DataEventCouponReward[] GetDataEventCouponRewards(long rewardCode)
		{
			if (!datas.ContainsKey (rewardCode))
			{
				return null;
			}
			
			return datas[rewardCode].GetDataEventCouponRewards();
		}


		public override bool IsSameVersion(long version)
		{
			return this.version == version;
		}


		protected override void SetupDatas()
		{
			IList<Database.Configuration.DataEventCouponReward> list = configurationDao.gameDatascriptDao.GetDataEventCouponRewards();
			foreach (Database.Configuration.DataEventCouponReward each in list)
			{
				if (!datas.ContainsKey(each.couponRewardGroup))
				{
					// A group container is created on the first row seen for that group.
					datas.Add(each.couponRewardGroup, new EventCouponReward());
				}

				datas[each.couponRewardGroup].Add(each);
			}
		}
	}


	class EventCouponReward
	{
		Dictionary<int, Database.Configuration.DataEventCouponReward> dataEventCouponRewardDic = new Dictionary<int, Database.Configuration.DataEventCouponReward>();


		public void Clear()
		{
		}


		public Database.Configuration.DataEventCouponReward[] GetDataEventCouponRewards()
		{
			// An empty group returns null, not an empty array; otherwise a new array in dictionary
			// enumeration order.
			if (dataEventCouponRewardDic.Count == 0)
			{
				return null;
			}
			
			return dataEventCouponRewardDic.Values.ToArray();
		}


		public void Add(Database.Configuration.DataEventCouponReward dataEventCouponReward)
		{
			// A second row with the same itemGtc in one group is ignored, so the first row loaded
			// wins.
			if (!dataEventCouponRewardDic.ContainsKey(dataEventCouponReward.itemGtc))
			{
				dataEventCouponRewardDic.Add(dataEventCouponReward.itemGtc, dataEventCouponReward);
			}
		}
	}
}
