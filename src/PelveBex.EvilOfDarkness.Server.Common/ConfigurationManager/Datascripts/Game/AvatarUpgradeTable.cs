/*
 * Two-level lookup for avatar upgrade rows. avatarUpgradeGroupId selects an AvatarUpgrade, which
 * maps avatarEnchantType to the row. SetupDatas groups the DAO list by group id, and Get returns
 * null when either key is absent.
 */
using PelveBex.EvilOfDarkness.Database.Configuration;
using PelveBex.EvilOfDarkness.Protocol.Common.Data;
using System.Collections.Generic;

namespace PelveBex.EvilOfDarkness.Server.Configuration
{
	public class AvatarUpgrade
	{
		private Dictionary<int, DataAvatarUpgrade> datas = new Dictionary<int, DataAvatarUpgrade>();

		public AvatarUpgrade()
		{
		}

		public void Add(DataAvatarUpgrade data)
		{
			// A repeated avatarEnchantType within one upgrade group throws ArgumentException.
			datas.Add(data.avatarEnchantType, data);
		}

		public DataAvatarUpgrade Get(int avatarEnchantType)
		{
			DataAvatarUpgrade ret = null;
			datas.TryGetValue(avatarEnchantType, out ret);
			return ret;
		}		
	}
	
	public sealed class AvatarUpgradeTable : GameDatascriptTable
	{
		private Dictionary<int, AvatarUpgrade> datas = new Dictionary<int, AvatarUpgrade>();
        private long version = 0;

        public AvatarUpgradeTable(long version)
        {
            this.version = version;
        }
		
		public DataAvatarUpgrade Get(int avatarUpgradeGroupId, int avatarEnchantType)
		{
			AvatarUpgrade ret = null;
			datas.TryGetValue(avatarUpgradeGroupId, out ret);	
			if(ret == null) return null;
			
			return ret.Get(avatarEnchantType);
		}
		
		public override bool IsSameVersion(long version)
        {
            return this.version == version;
        }
		
        protected override void SetupDatas()
        {
            // Requires a non-null configurationDao and list. Each group is created the first time
            // its id appears, so every row lands in its group's dictionary.
            IList<DataAvatarUpgrade> ret = configurationDao.gameDatascriptDao.GetDataAvatarUpgrades();
			foreach(DataAvatarUpgrade d in ret)
			{
				if(!datas.ContainsKey(d.avatarUpgradeGroupId)) datas.Add(d.avatarUpgradeGroupId, new AvatarUpgrade());			
				datas[d.avatarUpgradeGroupId].Add(d);
			}
        }
	}
}
