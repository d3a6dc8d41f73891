/*
 * Loads skill type rows into a dictionary keyed by skillCode and answers lookups either by code or
 * by character class.
 */
using System.Collections.Generic;
using System.Linq;
using PelveBex.EvilOfDarkness.Database;
using PelveBex.EvilOfDarkness.Database.Configuration;


namespace PelveBex.EvilOfDarkness.Server.Configuration
{
	public sealed class SkillTypeTable : GameDatascriptTable
	{
		Dictionary<int, DataSkillType> datas = new Dictionary<int, DataSkillType>();
	
		private long version = 0L;

		public SkillTypeTable( long version )
		{
			this.version = version;
		}

		public DataSkillType Get( int skillCode )
		{
			if( datas.ContainsKey( skillCode ) == false ) {
				return null;
			}

			return datas[ skillCode ];
		}

		public DataSkillType[] Get( eCharacterClass characterClass )
		{
			return datas.Values.Where( target => {
				// requiredClass is parsed case-insensitively on every call. A string that names no
				// eCharacterClass member makes Enum.Parse throw, and rows marked All match every
				// class.
				eCharacterClass targetClass = (eCharacterClass)System.Enum.Parse( typeof( eCharacterClass ), target.requiredClass, true );
				bool isSameClass = ( targetClass == characterClass );
				bool isAllClass = ( targetClass == eCharacterClass.All );
				return ( isSameClass || isAllClass );
			} ).ToArray();
		}

		public override bool IsSameVersion( long version )
		{
		   return this.version == version;
		}

		protected override void SetupDatas()
		{
			IList<DataSkillType> skillTypeDatas = configurationDao.gameDatascriptDao.GetDataSkillTypes();
			foreach( DataSkillType dataSkillType in skillTypeDatas ) {
				// A repeated skillCode throws ArgumentException and stops the load.
				datas.Add( dataSkillType.skillCode, dataSkillType );
			}
		}
	}
}
