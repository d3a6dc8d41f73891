/*
 * Indexes item enchant rows in three levels: equip type, then item grade, then the row's
 * valueFlag, which serves as the enchant point. SetupDatas first parses each row's equipType and
 * grade strings into enums and files the row in a PerGrade bucket, creating buckets the first time
 * they are needed. A second pass then sorts every bucket so that index, first and last lookups
 * work. The public getters find the bucket through GetPerGrade and return null, or 0 for counts,
 * when the equip type or grade has no bucket. Previous and next steps move by exactly one point.
 */
using PelveBex.EvilOfDarkness.Database.Configuration;
using PelveBex.EvilOfDarkness.Server.Configuration;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics;

namespace PelveBex.EvilOfDarkness.Server.Configuration {
    public sealed class ItemNoxEnchantTable : GameDatascriptTable {
        Dictionary<eEquipType, PerEquipType> datas = new Dictionary<eEquipType, PerEquipType>();
        long version = 0L;

        public ItemNoxEnchantTable(long version) {
            this.version = version;
        }

        public DataItemNoxEnchant GetByEnchantPoint(eEquipType equipType, eItemGrade grade, int point) {
            var perGrade = GetPerGrade(equipType, grade);
            return perGrade == null
                ? null
                : perGrade.GetByEnchantPoint(point);
        }
        public DataItemNoxEnchant GetIndex(eEquipType equipType, eItemGrade grade, int index) {
            var perGrade = GetPerGrade(equipType, grade);
            return perGrade == null
                ? null
                : perGrade.GetByIndex(index);
        }
        public DataItemNoxEnchant GetPrevious(eEquipType equipType, eItemGrade grade, int point) {
            var perGrade = GetPerGrade(equipType, grade);
            return perGrade == null
                ? null
                : perGrade.GetPrevious(point);
        }
        public DataItemNoxEnchant GetNext(eEquipType equipType, eItemGrade grade, int point) {
            var perGrade = GetPerGrade(equipType, grade);
            if (perGrade == null) return null;
            // A point of zero or below goes straight to the lowest entry: with valueFlags 1, 2 and
            // 3, GetNext(..., 0) returns the row for 1.
            return point > 0
                ? perGrade.GetNext(point)
                : perGrade.First;
        }
        public DataItemNoxEnchant GetFirst(eEquipType equipType, eItemGrade grade) {
            var perGrade = GetPerGrade(equipType, grade);
            return perGrade == null
                ? null
                : perGrade.First;
        }
        public DataItemNoxEnchant GetLast(eEquipType equipType, eItemGrade grade) {
            var perGrade = GetPerGrade(equipType, grade);
            return perGrade == null
                ? null
                : perGrade.Last;
        }
        public int GetCount(eEquipType equipType, eItemGrade grade) {
            var perGrade = GetPerGrade(equipType, grade);
            return perGrade == null
                ? 0
                : perGrade.Count;
        }

        public override bool IsSameVersion(long version) {
            return this.version == version;
        }

        protected override void SetupDatas() {
            var datas = configurationDao.gameDatascriptDao.ItemNoxEnchantTable;
            foreach (var data in datas) {
                System.Diagnostics.Debug.Assert(data != null);
                if (data == null) continue;
                // This parse is case-sensitive. A string that names no enum member makes
                // Enum.Parse throw.
                var tempEquipType = (eEquipType)Enum.Parse(typeof(eEquipType), data.equipType);
                System.Diagnostics.Debug.Assert((int)tempEquipType != 0);
                if (tempEquipType == eEquipType.None) continue;
                // The equip-type bucket is created before the grade is checked, so a row with a
                // None grade still leaves an empty equip-type bucket behind.
                var perEquipType = GetPerEquipType(tempEquipType);
                if (perEquipType == null) {
                    perEquipType = new PerEquipType(tempEquipType);
                    AddPerEquipType(perEquipType);
                }
                var tempGrade = (eItemGrade)Enum.Parse(typeof(eItemGrade), data.grade);
                System.Diagnostics.Debug.Assert((int)tempGrade != 0);
                if (tempGrade == eItemGrade.None) continue;
                var perGrade = perEquipType.Get(tempGrade);
                if (perGrade == null) {
                    perGrade = new PerGrade(tempGrade);
                    perEquipType.Add(perGrade);
                }
                perGrade.Add(data);
            }

            // This second pass must come after all adds, because Sort rebuilds the ordered list
            // from the dictionary and a later Add would not appear in it.
            foreach (var perEquipTypeKeyValue in this.datas) {
                var perEquipType = perEquipTypeKeyValue.Value;
                System.Diagnostics.Debug.Assert(perEquipType != null);
                if (perEquipType == null) continue;
                foreach (var perGradeKeyValue in perEquipType.datas) {
                    var perGrade = perGradeKeyValue.Value;
                    System.Diagnostics.Debug.Assert(perGrade != null);
                    if (perGrade == null) continue;
                    perGrade.Sort();
                }
            }
        }

        void AddPerEquipType(PerEquipType perEquipType) {
            System.Diagnostics.Debug.Assert(perEquipType != null);
            if (perEquipType == null) return;
            this.datas.Add(perEquipType.equipType, perEquipType);
        }
        PerEquipType GetPerEquipType(eEquipType equipType) {
            PerEquipType target;
            return this.datas.TryGetValue(equipType, out target)
                ? target
                : null;
        }

        /// <summary>
        /// Adds a grade bucket only under an equip type that is already registered; otherwise it
        /// does nothing.
        /// </summary>
        void AddPerGrade(eEquipType equipType, PerGrade perGrade) {
            System.Diagnostics.Debug.Assert(perGrade != null);
            if (perGrade == null) return;
            var perEquipType = GetPerEquipType(equipType);
            if (perEquipType == null) return;
            perEquipType.Add(perGrade);
        }
        PerGrade GetPerGrade(eEquipType equipType, eItemGrade grade) {
            var perEquipType = GetPerEquipType(equipType);
            return perEquipType == null
                ? null
                : perEquipType.Get(grade);
        }

        /// <summary>
        /// Holds the rows for one equip type and grade. A dictionary by valueFlag serves point
        /// lookups, and a list ordered by valueFlag, built by Sort, serves index, first and last
        /// lookups.
        /// </summary>
        internal sealed class PerGrade {
            internal readonly eItemGrade grade = eItemGrade.None;
            Dictionary<int, DataItemNoxEnchant> datas = new Dictionary<int, DataItemNoxEnchant>();
            List<DataItemNoxEnchant> datasByEnchantPoint = new List<DataItemNoxEnchant>();

            internal PerGrade(eItemGrade grade) {
                this.grade = grade;
            }
            internal void Add(DataItemNoxEnchant data) {
                System.Diagnostics.Debug.Assert(data != null);
                if (data == null) return;
                // valueFlag is the key used as the enchant point. A repeated valueFlag within one
                // bucket makes Dictionary.Add throw.
                this.datas.Add(data.valueFlag, data);
            }
            internal DataItemNoxEnchant GetByEnchantPoint(int point) {
                DataItemNoxEnchant target;
                return datas.TryGetValue(point, out target)
                    ? target
                    : null;
            }
            /// <summary>
            /// The index is a position in the sorted list, not a point: with valueFlags 5, 6 and 7,
            /// index 0 gives the row for 5.
            /// </summary>
            internal DataItemNoxEnchant GetByIndex(int index) {
                System.Diagnostics.Debug.Assert(Utility.IsValidArrayIndex(index, datasByEnchantPoint.Count));
                return Utility.IsValidArrayIndex(index, datasByEnchantPoint.Count)
                    ? datasByEnchantPoint[index]
                    : null;
            }
            /// <summary>
            /// With valueFlags 1, 2 and 3, GetPrevious(3) returns the row for 2, and GetPrevious(1)
            /// returns null because 1 is the first. An unknown point also returns null. With a gap
            /// such as 1 and 3, GetPrevious(3) looks up 2 and returns null.
            /// </summary>
            internal DataItemNoxEnchant GetPrevious(int point) {
                var target = GetByEnchantPoint(point);
                if (target == null) return null;
                if (First == null) return null;
                if (target.valueFlag <= First.valueFlag) return null;
                return GetByEnchantPoint(point - 1);
            }
            /// <summary>
            /// Works like GetPrevious in the other direction: with 1, 2 and 3, GetNext(2) returns
            /// the row for 3, and GetNext(3) returns null because 3 is the last.
            /// </summary>
            internal DataItemNoxEnchant GetNext(int point) {
                var target = GetByEnchantPoint(point);
                if (target == null) return null;
                if (Last == null) return null;
                if (target.valueFlag >= Last.valueFlag) return null;
                return GetByEnchantPoint(point + 1);
            }
            internal void Sort() {
                // The list is cleared first and stays null for an empty bucket.
                datasByEnchantPoint = null;
                if (datas.Count <= 0) return;
                datasByEnchantPoint = this.datas.Values.OrderBy(target => { return target.valueFlag; }).ToList();
            }

            /// <summary>
            /// Returned in dictionary order, not in the sorted order that GetByIndex uses.
            /// </summary>
            internal DataItemNoxEnchant[] Datas { get { return datas.Values.ToArray(); } }
            internal int Count { get { return datas.Count; } }
            /// <summary>
            /// The lowest valueFlag, read from index 0 of the sorted list.
            /// </summary>
            internal DataItemNoxEnchant First { get { return Count >= 0 ? datasByEnchantPoint[0] : null; } }
            /// <summary>
            /// The highest valueFlag, read from the sorted list at the index Utility.IndexInt.Last
            /// gives for its count; null when the bucket is empty.
            /// </summary>
            internal DataItemNoxEnchant Last { get { if (Count <= 0) return null; var indexInt = Utility.IndexInt.Last(datasByEnchantPoint.Count); return datasByEnchantPoint[indexInt]; } }
        }

        /// <summary>
        /// Holds the grade buckets for one equip type. The table's sort pass reads datas directly.
        /// </summary>
        internal sealed class PerEquipType {
            internal readonly eEquipType equipType = eEquipType.None;
            internal Dictionary<eItemGrade, PerGrade> datas = new Dictionary<eItemGrade, PerGrade>();

            internal PerEquipType(eEquipType equipType) {
                this.equipType = equipType;
            }

            internal void Add(PerGrade data) {
                System.Diagnostics.Debug.Assert(data != null);
                if (data == null) return;
                // One bucket per grade; adding a second bucket for the same grade makes
                // Dictionary.Add throw.
                this.datas.Add(data.grade, data);
            }
            internal PerGrade Get(eItemGrade grade) {
                PerGrade target;
                return this.datas.TryGetValue(grade, out target)
                    ? target
                    : null;
            }
            internal PerGrade[] Datas { get { return datas.Values.ToArray(); } }
            internal int Count { get { return datas.Count; } }
        }
    }
}
