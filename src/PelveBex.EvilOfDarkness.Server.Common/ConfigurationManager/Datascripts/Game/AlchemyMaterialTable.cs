/*
 * Groups alchemy material rows by alchemyMaterialGroupId into nested Group objects. Each Group
 * maps a worth code to a Worth built from the row's material item type code and count. SetupDatas
 * builds a group the first time its id appears, and GetMaterials returns that group's materials as
 * an array.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using PelveBex.EvilOfDarkness.Database.Configuration;
using PelveBex.EvilOfDarkness.Define;
using PelveBex.EvilOfDarkness.Protocol.Common.Data;

namespace PelveBex.EvilOfDarkness.Server.Configuration
{
    public sealed class AlchemyMaterialTable : GameDatascriptTable
    {
        private Dictionary<int, Group> datas = new Dictionary<int, Group>();
        private long version = 0;


        public AlchemyMaterialTable(long version)
        {
            this.version = version;
        }



        /// <summary>
        /// Returns null for an unknown group.
        /// </summary>
        public Worth[] GetMaterials(int groupCode)
        {
            var g = this.GetGroup(groupCode);
            return g?.Materials;
        }




        protected override void SetupDatas()
        {
            Debug.Assert(this.configurationDao != null);

            if (this.configurationDao == null) return;            

            var dataSet = this.configurationDao.gameDatascriptDao.AlchemyMaterialTable;
            if (dataSet == null) return;

            foreach (var data in dataSet)
            {
                Debug.Assert(data != null);

                if (data == null) continue;

                // Create-on-first-use: later rows with the same group id are appended to the
                // existing group.
                var g = this.GetGroup(data.alchemyMaterialGroupId);
                if (g == null)
                {
                    g = new Group(data.alchemyMaterialGroupId);
                    this.AddGroup(g);
                }

                var worth = new Worth(data.materialItemTypeCode, data.materialItemCount);
                g.Add(worth);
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





        /// <summary>
        /// One material group. Its dictionary is private, so Add is the only way to fill it, and a
        /// repeated worthCode within one group throws ArgumentException.
        /// </summary>
        internal sealed class Group
        {
            internal readonly int groupCode = GeneralTypeCode.NONE;
            private Dictionary<int, Worth> materials = new Dictionary<int, Worth>();

            internal Group(int groupCode)
            {
                this.groupCode = groupCode;
            }

            internal void Add(Worth worth)
            {
                if (worth == null) return;

                this.materials.Add(worth.worthCode, worth);
            }

            internal Worth Get(int worthCode)
            {
                return this.materials.TryGetValue(worthCode, out var a) ? a : null;
            }

            internal Worth[] Materials
            {
                get
                {
                    // Returns null rather than an empty array when the group has no materials.
                    return this.materials.Count > 0 ? this.materials.Values.ToArray() : null;
                }
            }
        }
    }
}
