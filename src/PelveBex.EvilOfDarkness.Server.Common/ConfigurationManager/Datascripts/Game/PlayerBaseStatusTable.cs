/*
 * Indexes player base status rows two ways at once, each ending in a per-level map: by general
 * type code and by class type. SetupDatas places each row in both indexes during the same pass, so
 * the two indexes share the same row objects. Each pair of lookups either returns a whole level
 * map or walks down to one level. The single-level lookups return null when either key is missing.
 */
using System.Collections.Generic;

using PelveBex.EvilOfDarkness.Database.Configuration;

namespace PelveBex.EvilOfDarkness.Server.Configuration
{
    public sealed class PlayerBaseStatusTable : GameDatascriptTable
    {
        /// <summary>
        /// General type code to a map of level to row; within one general type code, each level can
        /// be listed only once.
        /// </summary>
        Dictionary<int, Dictionary<int, DataPlayerBaseStatus>> datas = new Dictionary<int, Dictionary<int, DataPlayerBaseStatus>>();
        /// <summary>
        /// Class type to a map of level to row; several general type codes may share one class
        /// type, but across them each level may still appear only once.
        /// </summary>
        Dictionary<int, Dictionary<int, DataPlayerBaseStatus>> datasByClassType = new Dictionary<int, Dictionary<int, DataPlayerBaseStatus>>();

        long version = 0;

        public PlayerBaseStatusTable(long version)
            : base()
        {
            this.version = version;
        }

        /// <summary>
        /// 캐릭터 타입에 해당하는 레벨별 정보 리턴
        /// </summary>
        /// <param name="generalTypeCode">캐릭터 타입</param>
        public Dictionary<int, DataPlayerBaseStatus> GetDataPlayerBaseStatusByGTCDic(int generalTypeCode)
        {
            if (!datas.ContainsKey(generalTypeCode))
            {
                return null;
            }

            return datas[generalTypeCode];
        }

        /// <summary>
        /// 캐릭터 타입에 해당하는 레벨별 정보 리턴
        /// </summary>
        /// <param name="generalTypeCode">캐릭터 타입</param>
        /// <param name="level">레벨</param>
        public DataPlayerBaseStatus GetDataPlayerBaseStatusByGTC(int generalTypeCode, int level)
        {
            Dictionary<int, DataPlayerBaseStatus> datasDic = GetDataPlayerBaseStatusByGTCDic(generalTypeCode);
            if (datasDic == null)
            {
                return null;
            }

            if (!datasDic.ContainsKey(level))
            {
                return null;
            }

            return datasDic[level];
        }


        /// <summary>
        /// 캐릭터 클래스 타입에 해당하는 레벨별 정보 리턴
        /// </summary>
        /// <param name="classType">캐릭터 클래스 타입</param>
        public Dictionary<int, DataPlayerBaseStatus> GetDataPlayerBaseStatusByClassTypeDic(int classType)
        {
            if (!datasByClassType.ContainsKey(classType))
            {
                return null;
            }

            return datasByClassType[classType];
        }

        /// <summary>
        /// 캐릭터 클래스 타입에 해당하는 레벨별 정보 리턴
        /// </summary>
        /// <param name="classType">캐릭터 클래스 타입</param>
        /// <param name="level">레벨</param>
        public DataPlayerBaseStatus GetDataPlayerBaseStatusByClassType(int classType, int level)
        {
            // Same two-step walk as the general type code lookup, but over the class type index.
            Dictionary<int, DataPlayerBaseStatus> datasDic = GetDataPlayerBaseStatusByClassTypeDic(classType);
            if (datasDic == null)
            {
                return null;
            }

            if (!datasDic.ContainsKey(level))
            {
                return null;
            }

            return datasDic[level];
        }

        public override bool IsSameVersion(long version)
        {
            return this.version == version;
        }
        protected override void SetupDatas()
        {
            IList<DataPlayerBaseStatus> loadDatas = configurationDao.gameDatascriptDao.GetDataPlayerBaseStatuses();

            foreach (DataPlayerBaseStatus data in loadDatas)
            {
                if (!datas.ContainsKey(data.generalTypeCode))
                {
                    datas.Add(data.generalTypeCode, new Dictionary<int, DataPlayerBaseStatus>());
                }

                // The row goes into the type-code index before the class index, so if the
                // class-index Add below throws, this row is already in the first index.
                datas[data.generalTypeCode].Add(data.level, data);

                if (!datasByClassType.ContainsKey(data.classType))
                {
                    datasByClassType.Add(data.classType, new Dictionary<int, DataPlayerBaseStatus>());
                }

                // Collides across general type codes: two rows with class type 1 and level 10 but
                // different general type codes fit the first index, but the second one throws
                // here.
                datasByClassType[data.classType].Add(data.level, data);
            }
        }
    }
}
