/*
 * Row linking a long couponRewardGroup to an itemGtc integer.
 */
namespace PelveBex.EvilOfDarkness.Database.Configuration
{
	public class DataEventCouponReward
	{
		public long couponRewardGroup;
		public int itemGtc;
	}
}
