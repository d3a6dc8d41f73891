/*
 * Keeps reward rows in four per-class dictionaries, each mapping a group type to a list of rows,
 * so a lookup by group and class needs no filtering at read time. Add routes each row by its
 * requiredClass: a NONE row is shared by all four classes, and a class-specific row goes to that
 * class alone. Get, DropRateSum and GroupTypes pick one dictionary by class and read from it;
 * classes other than the four named ones get empty or null results.
 */
using System.Collections.Generic;
using System;
using System.Linq;
using PelveBex.EvilOfDarkness.Database.Configuration;
using TableEnum;

namespace PelveBex.EvilOfDarkness.Server.Configuration
{
    public class AddReward
    {
        /// <summary>
        /// Berserker view: group type to the rows a Berserker can receive. The other three fields
        /// mirror it for their classes, and all four always hold the same set of keys.
        /// </summary>
        private Dictionary<int,IList<DataAddReward>> dataAddRewardByBerserkers = new Dictionary<int, IList<DataAddReward>>();
        private Dictionary<int,IList<DataAddReward>> dataAddRewardByDemonHunters = new Dictionary<int, IList<DataAddReward>>();
        private Dictionary<int,IList<DataAddReward>> dataAddRewardByArchons = new Dictionary<int, IList<DataAddReward>>();
        private Dictionary<int,IList<DataAddReward>> dataAddRewardByKnights = new Dictionary<int, IList<DataAddReward>>();

        public AddReward()
        {
        }
        
        /// <summary>
        /// The group key is created in all four dictionaries before the class is examined. A group
        /// used by only one class therefore still appears, with an empty list, for the other three,
        /// and DropRateSum can index any added group without a missing-key exception.
        /// </summary>
        public void Add(DataAddReward databaseData)
        {
            if(!dataAddRewardByBerserkers.ContainsKey(databaseData.groupType))
            {
                dataAddRewardByBerserkers.Add(databaseData.groupType, new List<DataAddReward>());
            }

            if (!dataAddRewardByDemonHunters.ContainsKey(databaseData.groupType))
            {
                dataAddRewardByDemonHunters.Add(databaseData.groupType, new List<DataAddReward>());
            }

            if (!dataAddRewardByArchons.ContainsKey(databaseData.groupType))
            {
                dataAddRewardByArchons.Add(databaseData.groupType, new List<DataAddReward>());
            }

            if (!dataAddRewardByKnights.ContainsKey(databaseData.groupType))
            {
                dataAddRewardByKnights.Add(databaseData.groupType, new List<DataAddReward>());
            }

            // Case-insensitive parse. A name that is not an eCharacterClass member throws
            // ArgumentException after the empty group lists have already been created. A member
            // other than the five handled below matches no case, so the row is not stored.
            eCharacterClass characterClass = (eCharacterClass)Enum.Parse(typeof(eCharacterClass), databaseData.requiredClass, true);
            switch(characterClass)
            {
                // A classless row is added by reference to all four lists, so the same object
                // appears in every class's results.
                case eCharacterClass.NONE :
                    dataAddRewardByBerserkers[databaseData.groupType].Add(databaseData);
                    dataAddRewardByDemonHunters[databaseData.groupType].Add(databaseData);
                    dataAddRewardByArchons[databaseData.groupType].Add(databaseData);
                    dataAddRewardByKnights[databaseData.groupType].Add(databaseData);
                    break;
                case eCharacterClass.BERSERKER :
                    dataAddRewardByBerserkers[databaseData.groupType].Add(databaseData);
                    break;
                case eCharacterClass.DEMON_HUNTER :
                    dataAddRewardByDemonHunters[databaseData.groupType].Add(databaseData);
                    break;
                case eCharacterClass.ARCHON :
                    dataAddRewardByArchons[databaseData.groupType].Add(databaseData);
                    break;
                case eCharacterClass.KNIGHT :
                    dataAddRewardByKnights[databaseData.groupType].Add(databaseData);
                    break;                                                            
            }
        }
               
        
        /// <summary>
        /// Returns a new array copied from the class's list. An unsupported class and an unknown
        /// group both yield an empty array, never null.
        /// </summary>
        public DataAddReward[] Get(int groupType, eCharacterClass characterClass)
        {
            IList<DataAddReward> ret = null;
            switch(characterClass)
            {
                case eCharacterClass.BERSERKER :
                    dataAddRewardByBerserkers.TryGetValue(groupType, out ret);                
                    break;
                case eCharacterClass.DEMON_HUNTER :
                    dataAddRewardByDemonHunters.TryGetValue(groupType, out ret);                
                    break;
                case eCharacterClass.ARCHON :
                    dataAddRewardByArchons.TryGetValue(groupType, out ret);                
                    break;
                case eCharacterClass.KNIGHT :
                    dataAddRewardByKnights.TryGetValue(groupType, out ret);                
                    break;
                default :
                    return new List<DataAddReward>().ToArray();
            }            
            if(ret == null) return new List<DataAddReward>().ToArray();
            return ret.ToArray();             
        }
        
        /// <summary>
        /// Sums dropRate over the rows one class can receive in one group, shared NONE rows
        /// included. Example: group 5 holds a NONE row with dropRate 30 and a BERSERKER row with
        /// 20, giving 50 for BERSERKER and 30 for KNIGHT. Returns 0 for a class outside the four.
        /// For a group never passed to Add, the indexer below throws KeyNotFoundException.
        /// </summary>
        public int DropRateSum(int groupType, eCharacterClass characterClass)
        {
            int ret = 0;
            Dictionary<int,IList<DataAddReward>> table = null;
            switch(characterClass)
            {
                case eCharacterClass.BERSERKER :
                    table = dataAddRewardByBerserkers;
                    break;
                case eCharacterClass.DEMON_HUNTER :
                    table = dataAddRewardByDemonHunters;
                    break;
                case eCharacterClass.ARCHON :
                    table = dataAddRewardByArchons;
                    break;
                case eCharacterClass.KNIGHT :
                    table = dataAddRewardByKnights;
                    break;
            }
            if(table == null) return ret;
            foreach(DataAddReward d in table[groupType])
            {
                ret += d.dropRate;
            }
            return ret;
        }
        
        /// <summary>
        /// Returns null, not an empty array, when nothing was added or the class is not one of the
        /// four. Because Add creates keys in every dictionary, each of the four classes returns the
        /// same key set.
        /// </summary>
        public int[] GroupTypes(eCharacterClass characterClass)
        {
            switch(characterClass)
            {
                case eCharacterClass.BERSERKER :
                    if(dataAddRewardByBerserkers.Count == 0) return null;
                    return dataAddRewardByBerserkers.Keys.ToArray();
                case eCharacterClass.DEMON_HUNTER :
                    if(dataAddRewardByDemonHunters.Count == 0) return null;
                    return dataAddRewardByDemonHunters.Keys.ToArray();
                case eCharacterClass.ARCHON :
                    if(dataAddRewardByArchons.Count == 0) return null;
                    return dataAddRewardByArchons.Keys.ToArray();
                case eCharacterClass.KNIGHT :
                    if(dataAddRewardByKnights.Count == 0) return null;
                    return dataAddRewardByKnights.Keys.ToArray();
            }            
            return null;
        }
        
    }
}
