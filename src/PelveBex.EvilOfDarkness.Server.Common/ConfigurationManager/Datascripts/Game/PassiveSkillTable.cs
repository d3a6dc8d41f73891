/*
 * Maps passive skill codes to their rows, loaded from the configuration DAO in SetupDatas;
 * GetDataPassiveSkill returns null for a code with no row.
 */
using System.Collections.Generic;

using PelveBex.EvilOfDarkness.Database.Configuration;

namespace PelveBex.EvilOfDarkness.Server.Configuration
{
    /// <summary>
    /// 패시브 스킬 테이블
    /// </summary>
    public sealed class PassiveSkillTable : GameDatascriptTable
    {
        Dictionary<int, DataPassiveSkill> datas = new Dictionary<int, DataPassiveSkill>();

        long version = 0;

        public PassiveSkillTable(long version)
            : base()
        {
            this.version = version;
        }

        /// <summary>
        /// 스킬 코드에 해당하는 PassiveSkill 정보를 리턴한다
        /// </summary>
        /// <param name="skillCode">스킬 코드</param>
        public DataPassiveSkill GetDataPassiveSkill(int skillCode)
        {
            // The key check keeps an unknown code from reaching the indexer, which would throw
            // KeyNotFoundException.
            if (!datas.ContainsKey(skillCode))
            {
                return null;
            }

            return datas[skillCode];
        }

        public override bool IsSameVersion(long version)
        {
            return this.version == version;
        }
        protected override void SetupDatas()
        {
            IList<DataPassiveSkill> loadDatas = configurationDao.gameDatascriptDao.GetDataPassiveSkills();

            foreach (DataPassiveSkill data in loadDatas)
            {
                // Skill codes must be unique in the loaded rows, or Dictionary.Add throws and the
                // rows after it are not loaded.
                datas.Add(data.skillCode, data);
            }
        }
    }
}
