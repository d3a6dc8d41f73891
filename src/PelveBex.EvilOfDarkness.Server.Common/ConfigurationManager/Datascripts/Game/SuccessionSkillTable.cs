/*
 * Keeps succession skill rows keyed by generalTypeCode, for lookup by code or as a whole.
 * SetupDatas loads them from the datascript DAO and skips null rows. Get and GetAll read the
 * finished dictionary, and IsSameVersion compares against the constructor's version.
 */
using PelveBex.EvilOfDarkness.Database.Configuration;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;

namespace PelveBex.EvilOfDarkness.Server.Configuration
{
    /**
     * @brief 전직 스킬 테이블 관리
     * @ingroup group_configuration
     */
    public sealed class SuccessionSkillTable : GameDatascriptTable
    {
        Dictionary<int, DataSuccessionSkill> datas = new Dictionary<int, DataSuccessionSkill>();

        // 이 테이블의 버전
        long version = 0;

        public SuccessionSkillTable(long version)
        {
            this.version = version;
        }

        public DataSuccessionSkill[] GetAll() 
        {
            // Gives null rather than an empty array when nothing was loaded; element order follows
            // the dictionary, not the source table.
            return datas.Count > 0 ? datas.Values.ToArray() : null;
        }

        public DataSuccessionSkill Get(int generalTypeCode)
        {
            // An unknown code returns null here instead of reaching the indexer, which would throw
            // KeyNotFoundException.
            if (!datas.ContainsKey(generalTypeCode))
            {
                return null;
            }

            return datas[generalTypeCode];
        }

        public override bool IsSameVersion(long version)
        {
            return this.version == version;
        }
        //-----------------------------------------------------------------------------------
        protected override void SetupDatas()
        {
            var successionSkillTable = configurationDao.gameDatascriptDao.SuccessionSkillTables;

            foreach (var data in successionSkillTable)
            {
                Debug.Assert(null != data);
                if (null == data)
                    continue;

                // A duplicate code fails the assertion in debug builds and makes Add throw in
                // every build.
                Debug.Assert(false == datas.ContainsKey(data.generalTypeCode));
                datas.Add(data.generalTypeCode, data);
            }

        }

    }//public sealed class SuccessionSkillTable : GameDatascriptTable
}
