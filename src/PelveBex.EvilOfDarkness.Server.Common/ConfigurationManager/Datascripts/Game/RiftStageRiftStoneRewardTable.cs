/*
 * Loads rift stone reward rows and groups them in two levels, first by stage general code and then
 * by reward general code inside a RiftStageRiftStoneReward per stage. SetupDatas creates a stage
 * group the first time a stage code appears and adds each row to it. Callers can ask for every
 * reward of a stage or for one reward of a stage; an unknown stage or reward gives null.
 */
using System.Linq;
using System.Collections.Generic;
using PelveBex.EvilOfDarkness.Database.Configuration;
using TableEnum;

namespace PelveBex.EvilOfDarkness.Server.Configuration
{
    public sealed class RiftStageRiftStoneRewardTable : GameDatascriptTable
    {
        /// <summary>
        /// Per-stage groups keyed by stageGeneralCode.
        /// </summary>
        private Dictionary<int, RiftStageRiftStoneReward> datas = new Dictionary<int, RiftStageRiftStoneReward>();
        private long version = 0;



        // Functions
        //--

        public RiftStageRiftStoneRewardTable(long version)
        {
            this.version = version;
        }

        /// <summary>
        /// Null for an unknown stage; otherwise a new array of that stage's rewards in the inner
        /// dictionary's enumeration order.
        /// </summary>
        public DataRiftStageRiftStoneReward[] Get(int stageGeneralCode)
        {
            if (!datas.ContainsKey(stageGeneralCode))
            {
                return null;
            }
            return datas[stageGeneralCode].Get();
        }

        /// <summary>
        /// Null when either the stage or the reward code within it is unknown.
        /// </summary>
        public DataRiftStageRiftStoneReward Get(int stageGeneralCode, int rewardGeneralCode)
        {
            if (!datas.ContainsKey(stageGeneralCode))
            {
                return null;
            }
            return datas[stageGeneralCode].Get(rewardGeneralCode);
        }

        public override bool IsSameVersion(long version)
        {
            return this.version == version;
        }

        /// <summary>
        /// A stage entry is created only when a row refers to it, so every stored stage holds at
        /// least one reward; a repeated (stage, reward) pair throws from the inner Add.
        /// </summary>
        protected override void SetupDatas()
        {
            IList<DataRiftStageRiftStoneReward> enumerable = configurationDao.gameDatascriptDao.GetDataRiftStageRiftStoneRewards();
            foreach (DataRiftStageRiftStoneReward data in enumerable)
            {
                if (!datas.ContainsKey(data.stageGeneralCode))
                {
                    datas.Add(data.stageGeneralCode, new RiftStageRiftStoneReward());
                }
                datas[data.stageGeneralCode].Add(data);
            }
        }
    }


    /// <summary>
    /// Rewards of one stage, keyed by rewardGeneralCode.
    /// </summary>
    internal class RiftStageRiftStoneReward
    {
        private Dictionary<int, DataRiftStageRiftStoneReward> datas = new Dictionary<int, DataRiftStageRiftStoneReward>();



        // Functions
        //--

        public DataRiftStageRiftStoneReward[] Get()
        {
            // Null rather than an empty array when there are no rewards.
            if (datas.Count == 0)
            {
                return null;
            }
            // ToArray builds a fresh array on each call, so callers can change it without touching
            // the table.
            return datas.Values.ToArray();
        }

        public DataRiftStageRiftStoneReward Get(int rewardGeneralCode)
        {
            if (!datas.ContainsKey(rewardGeneralCode))
            {
                return null;
            }
            return datas[rewardGeneralCode];
        }

        /// <summary>
        /// Throws if this stage already has a row with the same rewardGeneralCode.
        /// </summary>
        public void Add(DataRiftStageRiftStoneReward data)
        {
            datas.Add(data.rewardGeneralCode, data);
        }
    }
}
