/*
 * Indexes alchemy rows by alchemyId and answers queries over them. SetupDatas fills the dictionary
 * from the configuration DAO, and Get returns one row. GetDatas filters every row against a set of
 * criteria. IsEnableToAlchemize checks a requested alchemy type against the comma-separated
 * possibleConversionType of a row, read through GetEnableAlchemyType. Row fields holding enum
 * names are stored as strings and are parsed on every query.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using PelveBex.EvilOfDarkness.Database.Configuration;
using PelveBex.EvilOfDarkness.Define;
using PelveBex.EvilOfDarkness.Protocol.Common.Data;
using PelveBex.EvilOfDarkness.Server.Configuration;

namespace PelveBex.EvilOfDarkness.Server.Configuration
{
    public sealed class AlchemyDataTable : GameDatascriptTable
    {
        /// <summary>
        /// Keyed by alchemyId and filled only by SetupDatas.
        /// </summary>
        private Dictionary<int, DataAlchemyData> datas = new Dictionary<int, DataAlchemyData>();
        private long version = 0;


        public AlchemyDataTable(long version)
        {
            this.version = version;
        }


        /// <summary>
        /// Returns null for an unknown code.
        /// </summary>
        public DataAlchemyData Get(int alchemyCode)
        {
            return this.datas.TryGetValue(alchemyCode, out var a) ? a : null;
        }

        /// <summary>
        /// 게임 데이터스크립트의 AlchemyData 테이블에서 조건 조회
        /// </summary>
        public DataAlchemyData[] GetDatas(
            eAlchemyType alchemyType = eAlchemyType.NONE,
            int itemDivision = GeneralTypeCode.NONE,
            eEquipType equipType = eEquipType.NONE,
            eSetItemType setItemType = eSetItemType.NONE,
            bool isNoxItem = false,
            eItemGrade itemGrade = eItemGrade.NONE)
        {
            // An empty table yields null; a table with rows but no matches yields an empty array.
            if (this.Count <= 0) return null;

            // itemDivision matches when it is equal or when the row's value fails
            // GeneralTypeCode.IsValid, which makes an invalid row value act as a wildcard. noxItem
            // has no wildcard and must equal isNoxItem exactly.
            return this.datas.Values.Where(target =>
                {
                    // alchemyType
                    var alchemyTypeIsOk = Enum.TryParse<eAlchemyType>(target.alchemyType, out var dataAlchemyType);
                    // Parsing is case-sensitive. A row whose alchemyType, equipType, itemSetType
                    // or grade string fails to parse is left out of every query result.
                    if(!alchemyTypeIsOk) return false;

                    // NONE in the row acts as a wildcard for that criterion. A NONE argument is
                    // not a wildcard: it only matches rows that also hold NONE.
                    var isOk1 = (dataAlchemyType == alchemyType || dataAlchemyType == eAlchemyType.NONE);
                    
                    // itemDivision
                    var isOk2 = (target.itemDivision == itemDivision || !GeneralTypeCode.IsValid(target.itemDivision));
                    
                    // equipmentType
                    var equipTypeIsOk = Enum.TryParse<eEquipType>(target.equipType, out var dataEquipType);
                    if(!equipTypeIsOk) return false;                    
                    var isOk3 = (dataEquipType == equipType || dataEquipType == eEquipType.NONE);
                    
                    // eSetItemType
                    var setItemTypeIsOk = Enum.TryParse<eSetItemType>(target.itemSetType, out var setItemTypeParseResult);
                    if(!setItemTypeIsOk) return false;
                    var isOk4 = (setItemTypeParseResult == setItemType || setItemTypeParseResult == eSetItemType.NONE);
                     
                    // noxItem
                    var isOk5 = (target.noxItem == isNoxItem);

                    // item grade
                    var itemGradeIsOk = Enum.TryParse<eItemGrade>(target.grade, out var dataItemGrade);
                    if(!itemGradeIsOk) return false;               
                    var isOk6 = (dataItemGrade == itemGrade || dataItemGrade == eItemGrade.NONE);
                    
                    // All six criteria must hold. For example, a row with every enum field set to
                    // NONE, an invalid itemDivision and noxItem false matches any query made with
                    // isNoxItem false.
                    var ret = (isOk1 & isOk2 & isOk3 & isOk4 & isOk5 & isOk6);
                    return (ret);
                })
                .ToArray();
        }

        /// <summary>
        /// Returns null when the code is unknown. Each comma-separated entry is trimmed and parsed
        /// case-sensitively, and blank or unparseable entries are skipped. A row listing three
        /// entries with one blank yields at most two types, and the result can be an empty array.
        /// </summary>
        public eAlchemyType[] GetEnableAlchemyType(int alchemyCode)
        {
            var alchemyData = this.Get(alchemyCode);
            if (alchemyData == null) return null;

            var types = alchemyData.possibleConversionType.Split(',');
            if (types == null || types.Length == 0) return null;

            var list = new List<eAlchemyType>(types.Length);
            foreach (var t in types)
            {
                if (string.IsNullOrWhiteSpace(t))
                {
                    continue;
                }
                    
                if (!Enum.TryParse<eAlchemyType>(t.Trim(), out var u))
                {
                    continue;
                }
                    
                list.Add(u);
            }

            return list.ToArray();
        }

        /// <summary>
        /// NONE is never reported as enabled, even if a row lists it. An unknown code or an empty
        /// type list also gives false.
        /// </summary>
        public bool IsEnableToAlchemize(int alchemyCode, eAlchemyType alchemyType)
        {
            // Debug.Assert stops only debug builds. In release builds an invalid code reaches the
            // check below and returns false.
            Debug.Assert(GeneralTypeCode.IsValid(alchemyCode));

            if (!GeneralTypeCode.IsValid(alchemyCode)) return false;
            if (alchemyType == eAlchemyType.NONE) return false;

            var enableAlchemyTypes = this.GetEnableAlchemyType(alchemyCode);
            if (enableAlchemyTypes == null || enableAlchemyTypes.Length == 0) return false;

            return enableAlchemyTypes.Contains(alchemyType);
        }        


        ////////////////////////////////////////////////////////////////////////////////
        /// Getter
        ////////////////////////////////////////////////////////////////////////////////                
        public DataAlchemyData[] Datas
        {
            get
            {
                return this.datas.Count >= 0 ? this.datas.Values.ToArray() : null;
            }
        }

        /// <summary>
        /// GetDatas reads this to detect an empty table.
        /// </summary>
        public int Count
        {
            get
            {
                return this.datas.Count;
            }
        }


        ////////////////////////////////////////////////////////////////////////////////


        protected override void SetupDatas()
        {
            // The assertion is active only in debug builds. Release builds rely on the null check
            // below and leave the table empty.
            Debug.Assert(this.configurationDao != null);
            
            if (this.configurationDao == null)
                return;
            
            var dataSet = this.configurationDao.gameDatascriptDao.AlchemyDataTable;
            if (dataSet == null) return;

            foreach (var data in dataSet)
            {
                Debug.Assert(data != null);

                if (data == null) continue;

                // Dictionary.Add throws ArgumentException on a repeated alchemyId, so ids must be
                // unique in the source rows.
                this.datas.Add(data.alchemyId, data);
            }
        }
                    

        /// <summary>
        /// Compares the argument against the version fixed at construction.
        /// </summary>
        public override bool IsSameVersion(long version)
        {
            return this.version == version;
        }
    }
}
