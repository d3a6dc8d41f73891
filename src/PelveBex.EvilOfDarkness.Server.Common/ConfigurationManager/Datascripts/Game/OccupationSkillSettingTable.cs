/*
 * Loads occupation skill settings into one dictionary and looks them up by skillCode, returning
 * null for unknown codes. IsSameVersion compares against the version given to the constructor.
 */
namespace PelveBex.EvilOfDarkness.Server.Configuration
{
    using System.Collections.Generic;
    using PelveBex.EvilOfDarkness.Database.Configuration;

    public sealed class OccupationSkillSettingTable : GameDatascriptTable
    {
        #region Members

        // Member Key: SkillCode
        private Dictionary<int, DataOccupationSkillSetting> datas = new Dictionary<int, DataOccupationSkillSetting>();

        private long version = 0L;

        #endregion

        #region Constructors

        public OccupationSkillSettingTable(long version)
        {
            this.version = version;
        }

        #endregion

        #region Methods.API

        public DataOccupationSkillSetting Get(int skillCode)
        {
            DataOccupationSkillSetting result;
            return datas.TryGetValue(skillCode, out result) ? result : null;
        }

        public override bool IsSameVersion(long version)
        {
            return this.version == version;
        }
                
        #endregion

        #region Methods, DB

        protected override void SetupDatas()
        {
            IList<DataOccupationSkillSetting> skills = configurationDao.gameDatascriptDao.OccupationSkillSettingTable;
            foreach (DataOccupationSkillSetting skill in skills)
            {
                // Dictionary.Add throws an ArgumentException if two rows share a skillCode, so
                // codes must be unique.
                datas.Add(skill.skillCode, skill);
            }
        }

        #endregion
    }
}
