/*
 * Loads gacha reward rows into a two-level lookup. GachaRewardTable groups the rows by
 * generalTypeCode into GachaReward objects, and each GachaReward keys its rows by count.
 * SetupDatas fills the table from configurationDao.gameDatascriptDao. Get walks both levels and
 * returns null when either key is absent. IsSameVersion compares against the version passed to the
 * constructor.
 */
using System.Collections.Generic;

namespace PelveBex.EvilOfDarkness.Server.Configuration
{
    public sealed class GachaRewardTable : GameDatascriptTable
    {
        /// <summary>
        /// Maps a reward code, which is the row's generalTypeCode, to the group holding every row
        /// loaded for that code.
        /// </summary>
        Dictionary<int, GachaReward> datas = new Dictionary<int, GachaReward>();
        long version = 0;

        public GachaRewardTable(long version)
        {
            this.version = version;
        }
        public Database.Configuration.DataGachaReward Get(int rewardCode, int count)
        {
            GachaReward foundData = null;
            if (false == datas.TryGetValue(rewardCode, out foundData))
                return null;

            return foundData.Get(count);
        }
        public override bool IsSameVersion(long version)
        {
            return this.version == version;
        }
        protected override void SetupDatas()
        {
            var gachaRewards = configurationDao.gameDatascriptDao.GetDataGachaRewards();

            foreach (var gachaReward in gachaRewards)
            {
                // The group is created the first time a code appears, so the TryGetValue just
                // below always finds it.
                if (false == datas.ContainsKey(gachaReward.generalTypeCode))
                    datas.Add(gachaReward.generalTypeCode, new GachaReward());

                GachaReward foundGachaRewardGroup = null;
                if (datas.TryGetValue(gachaReward.generalTypeCode, out foundGachaRewardGroup))
                {
                    foundGachaRewardGroup.Add(gachaReward);
                }

            }//foreach( var gachaReward in gachaRewards )
        }
    }//public sealed class GachaRewardTable : GameDatascriptTable

    public sealed class GachaReward
    {
        Dictionary<int, Database.Configuration.DataGachaReward> datas = new Dictionary<int, Database.Configuration.DataGachaReward>();

        public GachaReward()
        {
        }
        public void Add(Database.Configuration.DataGachaReward data)
        {
            // Two rows with the same count under one reward code make Dictionary.Add throw
            // ArgumentException, which aborts the whole load.
            datas.Add(data.count, data);
        }
        public Database.Configuration.DataGachaReward Get(int count)
        {
            Database.Configuration.DataGachaReward foundData = null;
            // On a miss foundData stays null, so an unknown count yields null, just as an unknown
            // reward code does in the table's Get.
            datas.TryGetValue(count, out foundData);

            return foundData;
        }

    }//public sealed class GachaReward
}
