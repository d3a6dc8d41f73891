/*
 * Two-level lookup for avatar enchant rows. The table maps avatarEnchantType to an
 * AvatarEnchantType, which maps currentEnchantLevel to the row. SetupDatas builds both levels from
 * the DAO list, and Get walks them, returning null if either key is missing.
 */
using PelveBex.EvilOfDarkness.Database.Configuration;
using PelveBex.EvilOfDarkness.Protocol.Common.Data;
using System.Collections.Generic;

namespace PelveBex.EvilOfDarkness.Server.Configuration
{
	public class AvatarEnchantType
	{
		private Dictionary<int, DataAvatarEnchantType> datas = new Dictionary<int, DataAvatarEnchantType>();

		public AvatarEnchantType()
		{
		}

		public void Add(DataAvatarEnchantType data)
		{
			// A repeated currentEnchantLevel within the same enchant type throws
			// ArgumentException.
			datas.Add(data.currentEnchantLevel, data);
		}

		public DataAvatarEnchantType Get(int currentEnchantLevel)
		{
			DataAvatarEnchantType ret = null;
			datas.TryGetValue(currentEnchantLevel, out ret);
			return ret;
		}		
	}
	
	public sealed class AvatarEnchantTypeTable : GameDatascriptTable
	{
		private Dictionary<int, AvatarEnchantType> datas = new Dictionary<int, AvatarEnchantType>();
        private long version = 0;

		
        public AvatarEnchantTypeTable(long version)
        {
            this.version = version;
        }
		
		public DataAvatarEnchantType Get(int avatarEnchantType, int currentEnchantLevel)
		{
			AvatarEnchantType ret = null;
			datas.TryGetValue(avatarEnchantType, out ret);	
			if(ret == null) return null;
			
			return ret.Get(currentEnchantLevel);
		}
		
		public override bool IsSameVersion(long version)
        {
            return this.version == version;
        }
		
        protected override void SetupDatas()
        {            
            // No null checks here: configurationDao and the returned list must both be non-null,
            // or this throws NullReferenceException. The inner object is created when its type
            // first appears.
            IList<DataAvatarEnchantType> ret = configurationDao.gameDatascriptDao.GetDataAvatarEnchantTypes();
			foreach(DataAvatarEnchantType d in ret)
			{
				if(!datas.ContainsKey(d.avatarEnchantType)) datas.Add(d.avatarEnchantType, new AvatarEnchantType());			
				datas[d.avatarEnchantType].Add(d);
			}
        }
	}
}
