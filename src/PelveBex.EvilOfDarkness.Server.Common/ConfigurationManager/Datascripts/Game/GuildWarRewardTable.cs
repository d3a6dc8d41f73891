/*
 * Holds guild war reward rows keyed by rewardGeneralCode and returns a row by code, or null when
 * the code is absent. SetupDatas fills the dictionary once through MakeDataGuildWarRewardDic.
 * IsSameVersion reports whether a given version matches the one passed to the constructor.
 */
using System.Collections.Generic;
using PelveBex.EvilOfDarkness.Database.Configuration;
using PelveBex.EvilOfDarkness;
using PelveBex.EvilOfDarkness.Database;

namespace PelveBex.EvilOfDarkness.Server.Configuration
{
    public sealed class GuildWarRewardTable : GameDatascriptTable
    {
        Dictionary<int, DataGuildWarReward> datas = new Dictionary<int, DataGuildWarReward>();
        long version = 0L;

        public GuildWarRewardTable(long version)
        {
            this.version = version;
        }
        
        public DataGuildWarReward GetDataGuildWarReward(int rewardGeneralCode) {
            DataGuildWarReward data = null;
            datas.TryGetValue(rewardGeneralCode, out data);

            return data;
        }

        public override bool IsSameVersion(long version)
        {
            return this.version == version;
        }

        protected override void SetupDatas()
        {
            MakeDataGuildWarRewardDic();
        }

        void MakeDataGuildWarRewardDic() {
            var datas = configurationDao.gameDatascriptDao.GuildWarRewardTable;

            foreach (var data in datas)
                this.datas.Add(data.rewardGeneralCode, data);
        }
    }
}
