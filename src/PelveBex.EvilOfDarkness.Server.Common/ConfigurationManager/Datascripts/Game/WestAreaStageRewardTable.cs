/*
 * Indexes west area stage reward rows first by stage and then by character class, so Get can
 * return every reward for one stage and class. SetupDatas reads the rows from the datascript DAO.
 * It creates a GroupForStage for each stageGeneralCode and, inside it, a GroupForCharacterClass
 * for each class, keyed by rewardGeneralCode. A row whose requiredClass is CharacterClass_All goes
 * into the group of each class from CharacterClass_1 to CharacterClass_4. Get checks both
 * arguments and returns null for invalid input, an unknown stage or a class with no rows.
 */
using PelveBex.EvilOfDarkness.Database.Configuration;
using PelveBex.EvilOfDarkness.Define;
using System.Linq;
using System.Collections.Generic;
using System.Diagnostics;

namespace PelveBex.EvilOfDarkness.Server.Configuration
{
    /**
     * @brief 서아레나 스테이지에서 사용하는 보상 관련 테이블 관리
     */
    public sealed class WestAreaStageRewardTable : GameDatascriptTable
    {
        // stageCode, group
        Dictionary<int, GroupForStage> datas = new Dictionary<int, GroupForStage>();

        // 이 테이블의 버전
        long version = 0;

        public WestAreaStageRewardTable(long version)
        {
            this.version = version;
        }


        public DataWestAreaStageReward[] Get( int stageCode, eCharacterClass characterClass )
        {
            // Invalid arguments fire the asserts only in debug builds; in release builds the
            // following checks still return null.
            Debug.Assert( GeneralTypeCode.IsValid( stageCode ) );
            if (false == GeneralTypeCode.IsValid(stageCode))
                return null;

            Debug.Assert( Character.IsValidClass( characterClass ) );
            if (false == Character.IsValidClass(characterClass))
                return null;

            GroupForStage group = GetGroupForStage( stageCode );
            if (null == group)
                return null;

            GroupForCharacterClass charClassGroup = group.Get( characterClass );
            if ( null == charClassGroup )
                return null;

            // Each call returns a fresh array of the class group's rows, in dictionary order.
            return charClassGroup.Datas;
        }
        //-----------------------------------------------------------------
        public override bool IsSameVersion(long version)
        {
            return this.version == version;
        }
        //-----------------------------------------------------------------
        protected override void SetupDatas()
        {
            var westAreaStageRewards = configurationDao.gameDatascriptDao.WestAreaStageRewardTables;

            // A null row set from the DAO leaves the table empty instead of throwing.
            if (westAreaStageRewards == null)
                return;

            foreach (var data in westAreaStageRewards)
            {
                Debug.Assert(null != data);
                if (null == data)
                    continue;

                GroupForStage group = GetGroupForStage(data.stageGeneralCode);
                if (null == group)
                {
                    group = new GroupForStage(data.stageGeneralCode);
                    AddGroupForStage(group);
                }

                eCharacterClass classType;
                // requiredClass is stored as text and must parse to an eCharacterClass; a single
                // unparsable row throws GameException with Result_Fail and stops the whole load.
                if (false == System.Enum.TryParse<eCharacterClass>(data.requiredClass,
                    out classType))
                 throw new GameException(eResultCode.Result_Fail);

                // 만일 모든 캐릭터가 대상인 경우
                if( classType == eCharacterClass.CharacterClass_All )
                {
                    // The loop steps through the enum's underlying integers, so it relies on
                    // CharacterClass_1 to CharacterClass_4 being consecutive values; the same row
                    // object ends up shared by all four class groups.
                    for( eCharacterClass charClass = eCharacterClass.CharacterClass_1; charClass <= eCharacterClass.CharacterClass_4; ++charClass )
                    {
                        GroupForCharacterClass charClassGroup = group.Get( charClass );
                        if (null == charClassGroup)
                        {
                            charClassGroup = new GroupForCharacterClass(charClass);
                            group.Add(charClassGroup);
                        }

                        charClassGroup.Add( data );
                    }
                }
                else
                {
                    // A row naming one class goes only into that class's group, which is created
                    // the first time it is used.
                    GroupForCharacterClass charClassGroup = group.Get( classType );
                    if (null == charClassGroup)
                    {
                        charClassGroup = new GroupForCharacterClass(classType);
                        group.Add(charClassGroup);
                    }

                    charClassGroup.Add(data);

                }

            }//foreach (var data in westAreaStageRewards)

        }

        void AddGroupForStage(GroupForStage group)
        {
            if (null == group)
                return;

            Debug.Assert(GeneralTypeCode.IsValid(group.stageCode));
            // A group with an invalid stage code is not stored, so rows for that stage are added
            // to a group that Get can never reach.
            if (false == GeneralTypeCode.IsValid(group.stageCode))
                return;

            datas.Add(group.stageCode, group);
        }

        GroupForStage GetGroupForStage(int stageCode)
        {
            GroupForStage findGroup = null;
            return datas.TryGetValue(stageCode, out findGroup) ? findGroup : null;
        }

        //-------------------------------------------------------------------------------

        internal sealed class GroupForCharacterClass
        {
            /// <summary>
            /// Stays None until the constructor sets the class.
            /// </summary>
            internal readonly eCharacterClass characterClassType = eCharacterClass.CharacterClass_None;

            // key : rewardCode, value : DataWestAreaStageReward
            Dictionary<int, DataWestAreaStageReward> datas = new Dictionary<int, DataWestAreaStageReward>();

            internal GroupForCharacterClass(eCharacterClass characterClassType)
            {
                this.characterClassType = characterClassType;
            }

            internal void Add(DataWestAreaStageReward data)
            {
                if (null == data)
                    return;

                Debug.Assert(false == datas.ContainsKey(data.rewardGeneralCode));
                // A reward code that appears twice for one class, for example once under
                // CharacterClass_All and once under a specific class, fails the assert and then
                // makes Dictionary.Add throw.
                datas.Add(data.rewardGeneralCode, data);
            }

            internal DataWestAreaStageReward Get(int rewardCode)
            {
                DataWestAreaStageReward foundData;
                return datas.TryGetValue(rewardCode, out foundData) ? foundData : null;
            }

            internal DataWestAreaStageReward[] Datas
            {
                get
                {
                    // Gives null rather than an empty array when the group has no rows.
                    return datas.Count > 0 ? datas.Values.ToArray() : null;
                }
            }

            internal int Count
            {
                get
                {
                    return datas.Count;
                }
            }
        }//internal sealed class GroupForCharacterClass

        internal sealed class GroupForStage
        {
            internal readonly int stageCode = 0;

            // key: characterClassType , value : GroupForCharacterClass
            Dictionary<eCharacterClass, GroupForCharacterClass> datas 
                = new Dictionary<eCharacterClass, GroupForCharacterClass>( 4 );

            internal GroupForStage(int stageCode)
            {
                this.stageCode = stageCode;
            }

            internal void Add(GroupForCharacterClass data)
            {
                if ( null == data)
                    return;

                // A class group whose class fails Character.IsValidClass is not stored; SetupDatas
                // still adds rows to that detached group, and Get finds nothing for that class.
                if (false == Character.IsValidClass(data.characterClassType))
                    return;

                // Adding a second group for the same class would throw; SetupDatas calls Get first
                // to avoid this.
                datas.Add(data.characterClassType, data);
            }

            internal GroupForCharacterClass Get( eCharacterClass characterClass )
            {
                GroupForCharacterClass foundData;
                return datas.TryGetValue(characterClass, out foundData) ? foundData : null;
            }

            internal GroupForCharacterClass[] Datas
            {
                get
                {
                    // Gives null for a stage with no class groups; otherwise it gives a new array
                    // of the groups.
                    return datas.Count > 0 ? datas.Values.ToArray() : null;
                }
            }

            internal int Count
            {
                get
                {
                    return datas.Count;
                }
            }
        }//internal sealed class GroupForStage
    }//public sealed class WestAreaStageRewardTable : GameDatascriptTable
}
