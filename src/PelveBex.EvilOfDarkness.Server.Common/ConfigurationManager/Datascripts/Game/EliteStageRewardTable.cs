/*
 * Groups elite-stage reward rows first by stage code and then by character class, so callers can
 * fetch all rewards a class may get on a stage, or one reward by its code. SetupDatas pulls every
 * row from the DAO, creates an EliteStageReward for each stage the first time that stage appears,
 * and passes the row to it. EliteStageReward parses the row's requiredClass text and files the row
 * into one of four per-class dictionaries, or into all four for the All class. Lookups return null
 * both for an unknown stage and for a class with no rewards.
 */
using System.Collections.Generic;
using System.Linq;



namespace PelveBex.EvilOfDarkness.Server.Configuration
{
	public sealed class EliteStageRewardTable : GameDatascriptTable
	{
        /// <summary>
        /// Keyed by stageGeneralCode; each value holds that stage's rewards split by class.
        /// </summary>
        Dictionary<int, EliteStageReward> datas = new Dictionary<int, EliteStageReward>();
        long version = 0;


		public EliteStageRewardTable(long version)
		{
			this.version = version;
		}
        
        /// <summary>
        /// Returns null for an unknown stage, for a class with no rewards, or for a class value
        /// other than the four handled ones; otherwise a new array of that class's rewards.
        /// </summary>
        public Database.Configuration.DataEliteStageReward[] GetDataEliteStageRewards(int stageGeneralCode, byte characterClass)
        {
            if (!datas.ContainsKey(stageGeneralCode))
            {
                return null;
            }

            return datas[stageGeneralCode].GetDataEliteStageRewardsByCharacterClass(characterClass);
        }
        /// <summary>
        /// Searches the class lists in the order Berserker, DemonHunter, Archon, Knight and returns
        /// the first match; a row filed under All is the same object in every list.
        /// </summary>
        public Database.Configuration.DataEliteStageReward GetDataEliteStageReward(int stageGeneralCode, int rewardGeneralCode)
        {
            if (!datas.ContainsKey(stageGeneralCode))
            {
                return null;
            }

            return datas[stageGeneralCode].GetDataEliteStageReward(rewardGeneralCode);
        }
        public override bool IsSameVersion(long version)
        {
            return (this.version == version);
        }
        
        protected override void SetupDatas()
        {
            IList<Database.Configuration.DataEliteStageReward> list = configurationDao.gameDatascriptDao.GetDataEliteStageRewards();
            foreach (Database.Configuration.DataEliteStageReward each in list)
            {
                // The per-stage container is created on the first row seen for each stage.
                if (!datas.ContainsKey(each.stageGeneralCode))
                {
                    datas.Add(each.stageGeneralCode, new EliteStageReward());
                }

                datas[each.stageGeneralCode].AddDataEliteStageReward(each);
            }
        }
    }


    /// <summary>
    /// Holds one stage's rewards in four dictionaries keyed by rewardGeneralCode, one for each
    /// playable class.
    /// </summary>
    class EliteStageReward
    {
        Dictionary<int, Database.Configuration.DataEliteStageReward> dataEliteStageRewardByBerserkerDic = new Dictionary<int, Database.Configuration.DataEliteStageReward>();
        Dictionary<int, Database.Configuration.DataEliteStageReward> dataEliteStageRewardByDemonHunterDic = new Dictionary<int, Database.Configuration.DataEliteStageReward>();
        Dictionary<int, Database.Configuration.DataEliteStageReward> dataEliteStageRewardByArchonDic = new Dictionary<int, Database.Configuration.DataEliteStageReward>();
        Dictionary<int, Database.Configuration.DataEliteStageReward> dataEliteStageRewardByKnightDic = new Dictionary<int, Database.Configuration.DataEliteStageReward>();
        public void Clear()
        {
        }
        public Database.Configuration.DataEliteStageReward[] GetDataEliteStageRewardsByCharacterClass(byte characterClass)
        {
            // The byte is cast straight to eCharacterClass, so any numeric value that matches none
            // of the four cases falls through to null.
            switch ((eCharacterClass)characterClass)
            {
                case eCharacterClass.Berserker:

                    if (dataEliteStageRewardByBerserkerDic.Count == 0)
                    {
                        return null;
                    }

                    // ToArray copies the values, so callers can change the array without touching
                    // the table; element order follows dictionary enumeration.
                    return dataEliteStageRewardByBerserkerDic.Values.ToArray();

                case eCharacterClass.DemonHunter:

                    if (dataEliteStageRewardByDemonHunterDic.Count == 0)
                    {
                        return null;
                    }

                    return dataEliteStageRewardByDemonHunterDic.Values.ToArray();

                case eCharacterClass.Archon:

                    if (dataEliteStageRewardByArchonDic.Count == 0)
                    {
                        return null;
                    }

                    return dataEliteStageRewardByArchonDic.Values.ToArray();

                case eCharacterClass.Knight:

                    if (dataEliteStageRewardByKnightDic.Count == 0)
                    {
                        return null;
                    }

                    return dataEliteStageRewardByKnightDic.Values.ToArray();
            }

            return null;
        }
        public Database.Configuration.DataEliteStageReward GetDataEliteStageReward(int rewardGeneralCode)
        {
            Database.Configuration.DataEliteStageReward data;
            return dataEliteStageRewardByBerserkerDic.TryGetValue(rewardGeneralCode, out data) || dataEliteStageRewardByDemonHunterDic.TryGetValue(rewardGeneralCode, out data)
                || dataEliteStageRewardByArchonDic.TryGetValue(rewardGeneralCode, out data) || dataEliteStageRewardByKnightDic.TryGetValue(rewardGeneralCode, out data) ? data : null;
        }
        public void AddDataEliteStageReward(Database.Configuration.DataEliteStageReward dataEliteStageReward)
        {
            // Parsing ignores case, so "knight" and "Knight" both match; text that is not an
            // eCharacterClass name makes Enum.Parse throw and stops loading.
            eCharacterClass eCharacterClass = (eCharacterClass)System.Enum.Parse(typeof(eCharacterClass), dataEliteStageReward.requiredClass, true);
            // An All row counts for every class and is added to each of the four dictionaries.
            if (eCharacterClass == eCharacterClass.All)
            {
                // Add throws if a class list already holds this rewardGeneralCode, for example
                // when an All row and a Knight row in one stage share a reward code.
                dataEliteStageRewardByBerserkerDic.Add(dataEliteStageReward.rewardGeneralCode, dataEliteStageReward);
                dataEliteStageRewardByDemonHunterDic.Add(dataEliteStageReward.rewardGeneralCode, dataEliteStageReward);
                dataEliteStageRewardByArchonDic.Add(dataEliteStageReward.rewardGeneralCode, dataEliteStageReward);
                dataEliteStageRewardByKnightDic.Add(dataEliteStageReward.rewardGeneralCode, dataEliteStageReward);
            }
            else
            {
                // Any other parsed class value matches no case, so the row is not stored anywhere.
                switch (eCharacterClass)
                {
                    case eCharacterClass.Berserker:

                        dataEliteStageRewardByBerserkerDic.Add(dataEliteStageReward.rewardGeneralCode, dataEliteStageReward);

                        break;

                    case eCharacterClass.DemonHunter:

                        dataEliteStageRewardByDemonHunterDic.Add(dataEliteStageReward.rewardGeneralCode, dataEliteStageReward);

                        break;

                    case eCharacterClass.Archon:

                        dataEliteStageRewardByArchonDic.Add(dataEliteStageReward.rewardGeneralCode, dataEliteStageReward);

                        break;

                    case eCharacterClass.Knight:

                        dataEliteStageRewardByKnightDic.Add(dataEliteStageReward.rewardGeneralCode, dataEliteStageReward);

                        break;
                }
            }
        }
    }
}
