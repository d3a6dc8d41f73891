/*
 * Loads stage reward rows for six game modes and indexes each mode by stageGeneralCode. Each stage
 * gets a StageReward that splits its rows by required character class. Normal rows arrive as
 * DataStageReward, while NewDataStageReward copies the other five row types field by field into
 * new DataStageReward objects, so all modes share one shape. GetDataStageRewards picks the mode's
 * dictionary and then the class bucket. It returns null when the mode, stage or class has nothing.
 */
namespace PelveBex.EvilOfDarkness.Server.Configuration
{
	using System.Collections.Generic;
	using System.Linq;
	using PelveBex.EvilOfDarkness.Database;
	using PelveBex.EvilOfDarkness.Database.Configuration;


	public sealed class StageRewardTable : GameDatascriptTable
	{
		Dictionary<int, StageReward> normalRewardDatas = new Dictionary<int, StageReward>();
		Dictionary<int, StageReward> eliteRewardDatas = new Dictionary<int, StageReward>();
		Dictionary<int, StageReward> riftRewardDatas = new Dictionary<int, StageReward>();
		Dictionary<int, StageReward> transcendenceRewardDatas = new Dictionary<int, StageReward>();
		Dictionary<int, StageReward> weeklyRewardDatas = new Dictionary<int, StageReward>();
		Dictionary<int, StageReward> guardianRaidRewardDatas = new Dictionary<int, StageReward>();

		private long version = 0L;

		public StageRewardTable( long version )
		{
			this.version = version;
		}

		/// <summary>
		/// Meditation mode reads the transcendence dictionary, and any mode outside the six cases
		/// falls through to null. ContainsKey guards the indexer, which would otherwise throw
		/// KeyNotFoundException for an unknown stage.
		/// </summary>
		public DataStageReward[] GetDataStageRewards( TableEnum.eInGameMode stageType, int stageGeneralCode, eCharacterClass characterClass )
		{
			switch( stageType ) {
				case TableEnum.eInGameMode.Normal:
					if( normalRewardDatas.ContainsKey( stageGeneralCode ) == false ) {
						return null;
					}
					return normalRewardDatas[ stageGeneralCode ].GetDataStageRewardsByCharacterClass( characterClass );
				case TableEnum.eInGameMode.Elite:
					if( eliteRewardDatas.ContainsKey( stageGeneralCode ) == false ) {
						return null;
					}
					return eliteRewardDatas[ stageGeneralCode ].GetDataStageRewardsByCharacterClass( characterClass );
				case TableEnum.eInGameMode.RiftBattle:
					if( riftRewardDatas.ContainsKey( stageGeneralCode ) == false ) {
						return null;
					}
					return riftRewardDatas[ stageGeneralCode ].GetDataStageRewardsByCharacterClass( characterClass );
				case TableEnum.eInGameMode.Meditation:
					if( transcendenceRewardDatas.ContainsKey( stageGeneralCode ) == false ) {
						return null;
					}
					return transcendenceRewardDatas[ stageGeneralCode ].GetDataStageRewardsByCharacterClass( characterClass );
				case TableEnum.eInGameMode.Weekly:
					if( weeklyRewardDatas.ContainsKey( stageGeneralCode ) == false ) {
						return null;
					}
					return weeklyRewardDatas[ stageGeneralCode ].GetDataStageRewardsByCharacterClass( characterClass );
				case TableEnum.eInGameMode.GuardianRaid:
					if( guardianRaidRewardDatas.ContainsKey( stageGeneralCode ) == false ) {
						return null;
					}
					return guardianRaidRewardDatas[ stageGeneralCode ].GetDataStageRewardsByCharacterClass( characterClass );
			}

			return null;
		}

		public override bool IsSameVersion( long version )
		{
			return this.version == version;
		}

		/// <summary>
		/// Each of the six builders touches only its own dictionary, so the order in which they run
		/// does not change the result.
		/// </summary>
		protected override void SetupDatas()
		{
			MakeDataStageRewardDic();
			MakeEliteStageRewardDic();
			MakeRiftStageRewardDic();
			MakeTranscendenceStageRewardDic();
			MakeWeeklyStageRewardDic();
			MakeGuardianRaidRewardDic();
		}

		/// <summary>
		/// Creates a StageReward the first time a stageGeneralCode is seen, then adds every row
		/// with that code to it. For rows with stage codes 5, 5 and 7, this leaves two entries,
		/// with stage 5 holding two rows.
		/// </summary>
		void MakeDataStageRewardDic()
		{
			IList<DataStageReward> dataStageRewards = configurationDao.gameDatascriptDao.GetDataStageRewards();
			foreach( DataStageReward dataStageReward in dataStageRewards ) {
				if( normalRewardDatas.ContainsKey( dataStageReward.stageGeneralCode ) == false ) {
					normalRewardDatas.Add( dataStageReward.stageGeneralCode, new StageReward() );
				}
				normalRewardDatas[ dataStageReward.stageGeneralCode ].AddDataStageReward( dataStageReward );
			}
		}

		void MakeEliteStageRewardDic()
		{
			IList<DataEliteStageReward> eliteRewards = configurationDao.gameDatascriptDao.GetDataEliteStageRewards();
			foreach( DataEliteStageReward eliteReward in eliteRewards ) {
				if( eliteRewardDatas.ContainsKey( eliteReward.stageGeneralCode ) == false ) {
					eliteRewardDatas.Add( eliteReward.stageGeneralCode, new StageReward() );
				}
				// The elite row is copied into a fresh DataStageReward, so the stored object is a
				// copy and not the DAO row itself.
				eliteRewardDatas[ eliteReward.stageGeneralCode ].AddDataStageReward( NewDataStageReward( eliteReward.rewardGeneralCode, eliteReward.stageGeneralCode, eliteReward.requiredClass, eliteReward.act, eliteReward.stageNo, eliteReward.generalTypeCode, eliteReward.itemMinCount, eliteReward.itemMaxCount, eliteReward.dropRate, eliteReward.equipType, eliteReward.grade ) );
			}
		}

		void MakeRiftStageRewardDic()
		{
			// The local names say elite, but the rows come from the rift list and go into
			// riftRewardDatas. The same holds for the transcendence, weekly and guardian raid
			// builders below.
			IList<DataRiftStageReward> eliteRewards = configurationDao.gameDatascriptDao.GetDataRiftStageRewards();
			foreach( DataRiftStageReward eliteReward in eliteRewards ) {
				if( riftRewardDatas.ContainsKey( eliteReward.stageGeneralCode ) == false ) {
					riftRewardDatas.Add( eliteReward.stageGeneralCode, new StageReward() );
				}
				riftRewardDatas[ eliteReward.stageGeneralCode ].AddDataStageReward( NewDataStageReward( eliteReward.rewardGeneralCode, eliteReward.stageGeneralCode, eliteReward.requiredClass, eliteReward.act, eliteReward.stageNo, eliteReward.generalTypeCode, eliteReward.itemMinCount, eliteReward.itemMaxCount, eliteReward.dropRate, eliteReward.equipType, eliteReward.grade ) );
			}
		}

		void MakeTranscendenceStageRewardDic()
		{
			IList<DataTranscendentStageReward> eliteRewards = configurationDao.gameDatascriptDao.GetDataTranscendentStagerewards();
			foreach( DataTranscendentStageReward eliteReward in eliteRewards ) {
				if( transcendenceRewardDatas.ContainsKey( eliteReward.stageGeneralCode ) == false ) {
					transcendenceRewardDatas.Add( eliteReward.stageGeneralCode, new StageReward() );
				}
				transcendenceRewardDatas[ eliteReward.stageGeneralCode ].AddDataStageReward( NewDataStageReward( eliteReward.rewardGeneralCode, eliteReward.stageGeneralCode, eliteReward.requiredClass, eliteReward.act, eliteReward.stageNo, eliteReward.generalTypeCode, eliteReward.itemMinCount, eliteReward.itemMaxCount, eliteReward.dropRate, eliteReward.equipType, eliteReward.grade ) );
			}
		}

		void MakeWeeklyStageRewardDic()
		{
			IList<DataWeeklyStageReward> eliteRewards = configurationDao.gameDatascriptDao.GetDataWeeklyStageRewards();
			foreach( DataWeeklyStageReward eliteReward in eliteRewards ) {
				if( weeklyRewardDatas.ContainsKey( eliteReward.stageGeneralCode ) == false ) {
					weeklyRewardDatas.Add( eliteReward.stageGeneralCode, new StageReward() );
				}
				weeklyRewardDatas[ eliteReward.stageGeneralCode ].AddDataStageReward( NewDataStageReward( eliteReward.rewardGeneralCode, eliteReward.stageGeneralCode, eliteReward.requiredClass, eliteReward.act, eliteReward.stageNo, eliteReward.generalTypeCode, eliteReward.itemMinCount, eliteReward.itemMaxCount, eliteReward.dropRate, eliteReward.equipType, eliteReward.grade ) );
			}
		}

		void MakeGuardianRaidRewardDic()
		{
			IList<DataGuardianRaidReward> eliteRewards = configurationDao.gameDatascriptDao.GetDataGuardianRaidRewards();
			foreach( DataGuardianRaidReward eliteReward in eliteRewards ) {
				if( guardianRaidRewardDatas.ContainsKey( eliteReward.stageGeneralCode ) == false ) {
					guardianRaidRewardDatas.Add( eliteReward.stageGeneralCode, new StageReward() );
				}
				guardianRaidRewardDatas[ eliteReward.stageGeneralCode ].AddDataStageReward( NewDataStageReward( eliteReward.rewardGeneralCode, eliteReward.stageGeneralCode, eliteReward.requiredClass, eliteReward.act, eliteReward.stageNo, eliteReward.generalTypeCode, eliteReward.itemMinCount, eliteReward.itemMaxCount, eliteReward.dropRate, eliteReward.equipType, eliteReward.grade ) );
			}
		}

		/// <summary>
		/// Plain copy of the eleven shared columns with no validation. requiredClass is only
		/// checked later, when StageReward.AddDataStageReward parses it.
		/// </summary>
		DataStageReward NewDataStageReward( int rewardGeneralCode, int stageGeneralCode, string requiredClass, int act, int stageNo, int generalTypeCode, int itemMinCount, int itemMaxCount, float dropRate, string equipType, string grade )
		{
			DataStageReward dataStageReward = new DataStageReward();
			dataStageReward.rewardGeneralCode = rewardGeneralCode;
			dataStageReward.stageGeneralCode = stageGeneralCode;
			dataStageReward.requiredClass = requiredClass;
			dataStageReward.act = act;
			dataStageReward.stageNo = stageNo;
			dataStageReward.generalTypeCode = generalTypeCode;
			dataStageReward.itemMinCount = itemMinCount;
			dataStageReward.itemMaxCount = itemMaxCount;
			dataStageReward.dropRate = dropRate;
			dataStageReward.equipType = equipType;
			dataStageReward.grade = grade;

			return dataStageReward;
		}
	}

	/// <summary>
	/// Per-stage container with one dictionary per playable class, each keyed by rewardGeneralCode.
	/// A row marked All is stored in all four.
	/// </summary>
	class StageReward
	{
		Dictionary<int, DataStageReward> dataStageRewardByBerserkerDic = new Dictionary<int, DataStageReward>();
		Dictionary<int, DataStageReward> dataStageRewardByDemonHunterDic = new Dictionary<int, DataStageReward>();
		Dictionary<int, DataStageReward> dataStageRewardByArchonDic = new Dictionary<int, DataStageReward>();
		Dictionary<int, DataStageReward> dataStageRewardByKnightDic = new Dictionary<int, DataStageReward>();

		/// <summary>
		/// Returns a new array of the class's rows in dictionary enumeration order, not sorted. It
		/// returns null when the class has no rows or is not one of the four handled classes,
		/// including All itself.
		/// </summary>
		public DataStageReward[] GetDataStageRewardsByCharacterClass( eCharacterClass characterClass )
		{
			switch( characterClass ) {
				case eCharacterClass.Berserker:
					if( dataStageRewardByBerserkerDic.Count == 0 ) {
						return null;
					}
					return dataStageRewardByBerserkerDic.Values.ToArray();
				case eCharacterClass.DemonHunter:
					if( dataStageRewardByDemonHunterDic.Count == 0 ) {
						return null;
					}
					return dataStageRewardByDemonHunterDic.Values.ToArray();
				case eCharacterClass.Archon:
					if( dataStageRewardByArchonDic.Count == 0 ) {
						return null;
					}
					return dataStageRewardByArchonDic.Values.ToArray();
				// Apostle rows live in dataStageRewardByKnightDic, and AddDataStageReward uses the
				// same pairing.
				case eCharacterClass.Apostle:
					if( dataStageRewardByKnightDic.Count == 0 ) {
						return null;
					}
					return dataStageRewardByKnightDic.Values.ToArray();
				default:
					return null;
			}
		}

		public void AddDataStageReward( DataStageReward dataStageReward )
		{
			// Parsing is case-insensitive. A requiredClass that names no eCharacterClass member
			// makes Enum.Parse throw and aborts the table load.
			eCharacterClass characterClass = (eCharacterClass)System.Enum.Parse( typeof( eCharacterClass ), dataStageReward.requiredClass, true );
			// An All row and a class-specific row with the same rewardGeneralCode in one stage
			// collide in that class's dictionary, and Dictionary.Add throws ArgumentException.
			if( characterClass == eCharacterClass.All ) {
				dataStageRewardByBerserkerDic.Add( dataStageReward.rewardGeneralCode, dataStageReward );
				dataStageRewardByDemonHunterDic.Add( dataStageReward.rewardGeneralCode, dataStageReward );
				dataStageRewardByArchonDic.Add( dataStageReward.rewardGeneralCode, dataStageReward );
				dataStageRewardByKnightDic.Add( dataStageReward.rewardGeneralCode, dataStageReward );
			} else {
				// A parsed class that is neither All nor one of the four listed matches no case,
				// and the row is silently not stored.
				switch( characterClass ) {
					case eCharacterClass.Berserker:
						dataStageRewardByBerserkerDic.Add( dataStageReward.rewardGeneralCode, dataStageReward );
						break;
					case eCharacterClass.DemonHunter:
						dataStageRewardByDemonHunterDic.Add( dataStageReward.rewardGeneralCode, dataStageReward );
						break;
					case eCharacterClass.Archon:
						dataStageRewardByArchonDic.Add( dataStageReward.rewardGeneralCode, dataStageReward );
						break;
					case eCharacterClass.Apostle:
						dataStageRewardByKnightDic.Add( dataStageReward.rewardGeneralCode, dataStageReward );
						break;
				}
			}
		}
	}
}
