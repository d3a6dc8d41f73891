/*
 * Loads PvP ranking rows from the configuration DAO into two lookups, one keyed by reward general
 * code and one by rank grade, and turns a player's rank within a population into a grade.
 * SetupDatas fills both dictionaries from the same rows. CalculateGrade then walks the grade
 * lookup and matches each row either by an absolute rank range or by a percentage range. The
 * version given to the constructor is what IsSameVersion compares against.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using PelveBex.EvilOfDarkness.Database.Configuration;
using TableEnum;

namespace PelveBex.EvilOfDarkness.Server.Configuration
{
    public sealed class PvpRankingTable : GameDatascriptTable
    {
        // Member Variables
        //--

        Dictionary<int, DataPvpRanking> datas = new Dictionary<int, DataPvpRanking>();
        /// <summary>
        /// Holds the same rows as datas, keyed by rankGrade; First, Last and CalculateGrade read
        /// only this map.
        /// </summary>
        Dictionary<int, DataPvpRanking> datasByRankGrade = new Dictionary<int, DataPvpRanking>();
        long version = 0;


        // Functions
        //--

        public PvpRankingTable(long version)
        {
            this.version = version;
        }

        /// <summary>
        /// The key is the row's rewardGeneralCode, as SetupDatas fills it; returns null when no row
        /// has that code.
        /// </summary>
        public DataPvpRanking GetByTypeCode(int rewardCode)
        {
            DataPvpRanking data;
            return datas.TryGetValue(rewardCode, out data) ? data : null;
        }

        public DataPvpRanking GetByGrade(int grade)
        {
            DataPvpRanking data;
            return datasByRankGrade.TryGetValue(grade, out data) ? data : null;
        }

        /// <summary>
        /// Returns 0 when population is not positive, rank exceeds population, the table is empty
        /// or no row matches. A row whose minRate and maxRate are both negative is a count row
        /// matched on rank itself; a row whose minCount and maxCount are both negative is a rate
        /// row matched on percent; a row fitting neither pattern is passed over. For example, a
        /// count row with minCount 1 and maxCount 10 gives its rankGrade for rank 5 of any
        /// population.
        /// </summary>
        public sbyte CalculateGrade(long rank, long population)
        {
            if (population <= 0)
                return 0;

            Debug.Assert(rank <= population);
            if (rank > population)
                return 0;

            if (Count <= 0)
                return 0;

            sbyte level = 0;
            var percent = MathUtility.RatioToPercent((double)rank / population);
            // The first matching row wins and Dictionary enumeration order is not defined, so when
            // two rows' ranges overlap, which grade comes back depends on that order.
            foreach (var data in datasByRankGrade.Values)
            {
                Debug.Assert(data != null);
                if (data == null)
                    continue;

                if (data.minRate < 0 && data.maxRate < 0)
                {
                    Debug.Assert(data.minCount > 0 && data.maxCount > 0);

                    // A count row without positive bounds ends the whole scan rather than skipping
                    // one row, so any rows after it are never checked and the result stays 0.
                    if (!(data.minCount > 0 && data.maxCount > 0))
                        break;

                    if (rank >= data.minCount && rank <= data.maxCount)
                    {
                        level = (sbyte)data.rankGrade;
                        break;
                    }
                }
                else if (data.minCount < 0 && data.maxCount < 0)
                {
                    Debug.Assert(data.minRate > 0 && data.maxRate > 0);

                    // Same rule for rate rows: a rate row without positive bounds stops the scan
                    // with grade 0.
                    if (!(data.minRate > 0 && data.maxRate > 0))
                        break;

                    if (percent >= data.minRate && percent <= data.maxRate)
                    {
                        level = (sbyte)data.rankGrade;
                        break;
                    }
                }
            }

            return level;
        }

        /// <summary>
        /// Row with the smallest rankGrade, or null when empty; Keys.Min scans every key on each
        /// call.
        /// </summary>
        public DataPvpRanking First
        {
            get { return datasByRankGrade.Count > 0 ? datasByRankGrade[datasByRankGrade.Keys.Min()] : null; }
        }

        /// <summary>
        /// Row with the largest rankGrade, or null when empty.
        /// </summary>
        public DataPvpRanking Last
        {
            get
            {
                return datasByRankGrade.Count > 0 ? datasByRankGrade[datasByRankGrade.Keys.Max()] : null;
            }
        }

        /// <summary>
        /// Counts the reward-code map; CalculateGrade uses it to return 0 early on an empty table.
        /// </summary>
        public int Count
        {
            get { return datas.Count; }
        }

        public override bool IsSameVersion(long version)
        {
            return this.version == version;
        }

        /// <summary>
        /// Each row goes into both maps, and Dictionary.Add throws on a repeated rewardGeneralCode
        /// or a repeated rankGrade, so either duplicate makes loading fail.
        /// </summary>
        protected override void SetupDatas()
        {
            var enumerable = configurationDao.gameDatascriptDao.DataPvpRankingTable;
            foreach (var data in enumerable)
            {
                datas.Add(data.rewardGeneralCode, data);
                datasByRankGrade.Add(data.rankGrade, data);
            }
        }
    }
}
