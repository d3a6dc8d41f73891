/*
 * Groups alchemy result rows by gachaItemGroupCode, and within each group by itemCode. SetupDatas
 * builds a group the first time its code appears. GetDatas finds a group and asks it for the rows
 * open to one character class; a row marked ALL is offered to every class.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using PelveBex.EvilOfDarkness.Database.Configuration;
using PelveBex.EvilOfDarkness.Define;
using PelveBex.EvilOfDarkness.Protocol.Common.Data;
using System;

namespace PelveBex.EvilOfDarkness.Server.Configuration
{
    public sealed class AlchemyResultItemGroupTable : GameDatascriptTable
    {
        private Dictionary<int, Group> datas = new Dictionary<int, Group>();
        private long version = 0;


        public AlchemyResultItemGroupTable(long version)
        {
            this.version = version;
        }



        /// <summary>
        /// Null when the group is unknown; otherwise the group's class-filtered rows, which may be
        /// an empty array.
        /// </summary>
        public DataAlchemyResultItemGroup[] GetDatas(int groupCode, eCharacterClass characterClass)
        {
            var g = this.GetGroup(groupCode);
            return g?.GetByCharacterClass(characterClass);
        }

        protected override void SetupDatas()
        {
            Debug.Assert(this.configurationDao != null);

            if (this.configurationDao == null) return;            

            var dataSet = this.configurationDao.gameDatascriptDao.AlchemyResultItemGroupTable;
            if (dataSet == null) return;

            foreach (var data in dataSet)
            {
                Debug.Assert(data != null);

                if (data == null) continue;

                // Create-on-first-use: later rows with the same group code join the existing
                // group.
                var g = this.GetGroup(data.gachaItemGroupCode);
                if (g == null)
                {
                    g = new Group(data.gachaItemGroupCode);
                    this.AddGroup(g);
                }

                g.Add(data);
            }
        }


        public override bool IsSameVersion(long version)
        {
            return this.version == version;
        }



        private void AddGroup(Group group)
        {
            if (group == null) return;

            this.datas.Add(group.groupCode, group);
        }

        private Group GetGroup(int groupCode)
        {
            return this.datas.TryGetValue(groupCode, out var a) ? a : null;
        }






        internal sealed class Group
        {
            internal readonly int groupCode = GeneralTypeCode.NONE;
            private Dictionary<int, DataAlchemyResultItemGroup> datas = new Dictionary<int, DataAlchemyResultItemGroup>();


            internal Group(int groupCode)
            {
                this.groupCode = groupCode;
            }

            /// <summary>
            /// A repeated itemCode within one group throws ArgumentException.
            /// </summary>
            internal void Add(DataAlchemyResultItemGroup data)
            {
                if (data == null) return;

                this.datas.Add(data.itemCode, data);
            }

            internal DataAlchemyResultItemGroup Get(int itemCode)
            {
                return this.datas.TryGetValue(itemCode, out var a) ? a : null;
            }

            /// <summary>
            /// Returns null for an empty group. requiredClass is parsed case-sensitively, and rows
            /// that fail to parse are left out. A row matches when its class equals the requested
            /// class or is ALL, so asking for ALL returns only ALL rows. Example: a group with one
            /// ALL row and one row for a specific class returns both rows to that class and one row
            /// to any other class.
            /// </summary>
            internal DataAlchemyResultItemGroup[] GetByCharacterClass(eCharacterClass characterClass)
            {
                if (this.datas.Count <= 0) return null;

                return this.datas.Values.Where(target =>
                    {
                        var parseResult = Enum.TryParse(target.requiredClass, out eCharacterClass localCharacterClass);
                        if (!parseResult) return false;
                        
                        var isOk1 = characterClass == localCharacterClass;
                        var isOk2 = localCharacterClass == eCharacterClass.ALL;

                        return (isOk1 | isOk2);
                    })
                    .ToArray();
            }


            internal DataAlchemyResultItemGroup[] Datas
            {
                get
                {
                    return this.datas.Count > 0 ? this.datas.Values.ToArray() : null;
                }
            }
        }
    }
}
