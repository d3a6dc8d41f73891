/*
 * Splits guild war ranking rows into two lookups by reward type, championship and contribute, each
 * keyed by rank grade as an sbyte. SetupDatas parses each row's rewardType string into
 * eGuildRewardType and files the row in the matching dictionary; rows with any other enum value
 * are dropped. GetDataGuildWarRanking picks the dictionary by the same enum. It returns null for
 * an unknown grade or for any other reward type.
 */
using System.Collections.Generic;
using PelveBex.EvilOfDarkness.Database.Configuration;
using PelveBex.EvilOfDarkness;
using PelveBex.EvilOfDarkness.Database;

namespace PelveBex.EvilOfDarkness.Server.Configuration
{
    public sealed class GuildWarRankingTable : GameDatascriptTable
    {
        /// <summary>
        /// Rows whose rewardType parses to championship, keyed by rank grade.
        /// </summary>
        Dictionary<sbyte, DataGuildWarRanking> seasonRewards = new Dictionary<sbyte, DataGuildWarRanking>();
        /// <summary>
        /// Rows whose rewardType parses to contribute, keyed by rank grade.
        /// </summary>
        Dictionary<sbyte, DataGuildWarRanking> contributeRewards = new Dictionary<sbyte, DataGuildWarRanking>();
        long version = 0L;

        public GuildWarRankingTable(long version)
        {
            this.version = version;
        }

        public DataGuildWarRanking GetDataGuildWarRanking(eGuildRewardType guildRewardType, sbyte rankGrade)
        {
            DataGuildWarRanking data = null;
            switch (guildRewardType)
            {
                case eGuildRewardType.championship:
                    seasonRewards.TryGetValue(rankGrade, out data);
                    break;
                case eGuildRewardType.contribute:
                    contributeRewards.TryGetValue(rankGrade, out data);
                    break;
                default:
                    break;
            }
            return data;
        }

        public override bool IsSameVersion(long version)
        {
            return this.version == version;
        }

        protected override void SetupDatas()
        {
            MakeDataGuildWarRankingDic();
        }

        void MakeDataGuildWarRankingDic() {
            var datas = configurationDao.gameDatascriptDao.GuildWarRankingTable;

            foreach (var data in datas) {
                // Parsing ignores case, so "Championship" and "championship" both match. A string
                // that names no enum member makes Enum.Parse throw.
                switch ((eGuildRewardType)System.Enum.Parse(typeof(eGuildRewardType), data.rewardType, true)) {
                    case eGuildRewardType.championship:
                        // A repeated rank grade within one reward type makes Dictionary.Add throw.
                        seasonRewards.Add((sbyte)data.rankGrade, data);
                        break;
                    case eGuildRewardType.contribute:
                        contributeRewards.Add((sbyte)data.rankGrade, data);
                        break;
                    default:
                        break;
                }

            }
        }
    }
}
