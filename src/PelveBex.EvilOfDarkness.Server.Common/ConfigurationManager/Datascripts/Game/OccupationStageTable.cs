/*
 * Loads occupation stage rows and indexes them twice: by generalTypeCode, and by war mode, with
 * each valid mode mapping to a single stage. Both lookups return null when there is no entry.
 * IsSameVersion compares against the constructor's version.
 */
namespace PelveBex.EvilOfDarkness.Server.Configuration
{
    using System.Collections.Generic;
    using System.Diagnostics;
    using PelveBex.EvilOfDarkness.Database.Configuration;


    public sealed class OccupationStageTable : GameDatascriptTable
    {
        #region Members

        private Dictionary<int, DataOccupationStage> datas = new Dictionary<int, DataOccupationStage>();
        private Dictionary<eOccupationWarMode, DataOccupationStage> datasByMode = new Dictionary<eOccupationWarMode, DataOccupationStage>();

        private long version = 0L;

        #endregion

        #region Constructors

        public OccupationStageTable(long version)
        {
            this.version = version;
        }

        #endregion

        #region Methods.API

        public DataOccupationStage GetByTypeCode(int generalTypeCode)
        {
            DataOccupationStage result;
            return datas.TryGetValue(generalTypeCode, out result) ? result : null;
        }

        public DataOccupationStage GetByOccupationWarMode(eOccupationWarMode mode)
        {
            DataOccupationStage result;
            return datasByMode.TryGetValue(mode, out result) ? result : null;
        }

        public override bool IsSameVersion(long version)
        {
            return this.version == version;
        }
                
        #endregion

        #region Methods, DB

        protected override void SetupDatas()
        {
            IList<DataOccupationStage> stages = configurationDao.gameDatascriptDao.OccupationStageTable;
            foreach (DataOccupationStage stage in stages)
            {
                // Added before the mode check, so a stage with an invalid occupationType is still
                // found by type code but not by mode.
                datas.Add(stage.generalTypeCode, stage);
                
                eOccupationWarMode mode = (eOccupationWarMode)stage.occupationType;
                Debug.Assert(PelveBex.EvilOfDarkness.Define.Stage.IsValidOccupationWarMode(mode));
                if (PelveBex.EvilOfDarkness.Define.Stage.IsValidOccupationWarMode(mode) == false)
                    continue;

                // Add throws on a second stage with the same mode, so each valid mode may appear
                // once in the table.
                datasByMode.Add(mode, stage);
            }
        }
                
        #endregion
    }
}
