/*
 * Records, per stageTypeAbleGroupId, which in-game modes allow consumption and the use limit for
 * each. SetupDatas groups the DAO rows into ConsumeMap objects. Each ConsumeMap keys its rows by
 * the eInGameMode parsed from the row's stageTypeAbleGroup string. Useable and ConsumeCountLimit
 * look up the group first, then the mode.
 */
using PelveBex.EvilOfDarkness.Database.Configuration;
using PelveBex.EvilOfDarkness.Protocol.Common.Data;
using System;
using System.Collections.Generic;
using TableEnum;

namespace PelveBex.EvilOfDarkness.Server.Configuration
{
    public class ConsumeMap
    {
        private Dictionary<TableEnum.eInGameMode, DataConsumeMap> datas = new Dictionary<eInGameMode, DataConsumeMap>();

        public ConsumeMap()
        {
        }
        
        public void Add(DataConsumeMap databaseData)
        {
            // Case-sensitive parse: an unknown mode name throws ArgumentException, and a repeated
            // mode within one group throws on Add.
            eInGameMode stageType = (eInGameMode)System.Enum.Parse(typeof(eInGameMode), databaseData.stageTypeAbleGroup);
            datas.Add(stageType, databaseData);
        }
        
        public bool Useable(TableEnum.eInGameMode inGameMode)
        {
            return datas.ContainsKey(inGameMode);
        }
        
        public int ConsumeCountLimit(TableEnum.eInGameMode inGameMode)
        {
            DataConsumeMap d = null;
            datas.TryGetValue(inGameMode, out d);
            // Returns 0 when the mode is not configured, which looks the same as a configured
            // limit of 0; Useable tells the two apart.
            return (d == null) ? 0 : d.consumeCountLimit;
        }                
    }
	
	public sealed class ConsumeMapTable : GameDatascriptTable
	{
		private Dictionary<int, ConsumeMap> datas = new Dictionary<int, ConsumeMap>();
        private long version = 0;

        public ConsumeMapTable(long version)
        {
        	this.version = version;
        }
		
		public bool Useable(int stageTypeAbleGroupId, TableEnum.eInGameMode inGameMode)
		{
			ConsumeMap cm = null;
			datas.TryGetValue(stageTypeAbleGroupId, out cm);
			// True only when both the group and the mode exist.
			return (cm != null && cm.Useable(inGameMode));
		}				
		
		public int ConsumeCountLimit(int stageTypeAbleGroupId, TableEnum.eInGameMode inGameMode)
		{
			ConsumeMap cm = null;
			datas.TryGetValue(stageTypeAbleGroupId, out cm);
			return (cm == null) ? 0 : cm.ConsumeCountLimit(inGameMode);
		}
		
		public override bool IsSameVersion(long version)
        {
            return this.version == version;
        }
		
        protected override void SetupDatas()
        {            
            IList<DataConsumeMap> ret = configurationDao.gameDatascriptDao.GetDataConsumeMaps();
			foreach(DataConsumeMap d in ret)
			{
				if(!datas.ContainsKey(d.stageTypeAbleGroupId)) datas.Add(d.stageTypeAbleGroupId, new ConsumeMap());			
				datas[d.stageTypeAbleGroupId].Add(d);
			}
        }
	}
}
