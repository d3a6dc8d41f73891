/*
 * Loads fixed option rows and groups them by fixedOptionGroupId, each group mapping optionDivision
 * to its row. Callers can fetch a whole group as an array or one division of a group; an unknown
 * group or division gives null. Within a group, a repeated optionDivision keeps the first row and
 * drops the rest.
 */
using System.Collections.Generic;
using System.Linq;


namespace PelveBex.EvilOfDarkness.Server.Configuration
{
	public sealed class FixedOptionGroupTable : GameDatascriptTable
	{
        Dictionary<long, FixedOptionGroup> datas = new Dictionary<long, FixedOptionGroup>();
        long version = 0;


		public FixedOptionGroupTable(long version)
		{
			this.version = version;
		}

        
        /// <summary>
        /// Null for an unknown group; otherwise a new array whose order follows the inner
        /// dictionary's enumeration.
        /// </summary>
        public Database.Configuration.DataFixedOptionGroup[] GetDataFixedOptionGroups(long fixedOptionGroupId)
        {
            if (!datas.ContainsKey(fixedOptionGroupId))
            {
                return null;
            }

            return datas[fixedOptionGroupId].GetDataFixedOptionGroups();
        }
        /// <summary>
        /// Two-step lookup: the group by id, then the row by optionDivision inside that group.
        /// </summary>
        public Database.Configuration.DataFixedOptionGroup GetDataFixedOptionGroup(long fixedOptionGroupId, int optionDivision)
        {
            if (!datas.ContainsKey(fixedOptionGroupId))
            {
                return null;
            }

            return datas[fixedOptionGroupId].GetDataFixedOptionGroup(optionDivision);
        }
        public override bool IsSameVersion(long version)
        {
            return (this.version == version);
        }
        
        protected override void SetupDatas()
        {
            IList<Database.Configuration.DataFixedOptionGroup> list = configurationDao.gameDatascriptDao.GetDataFixedOptionGroups();
            foreach (Database.Configuration.DataFixedOptionGroup each in list)
            {
                // Creates the group container the first time its id appears.
                if (!datas.ContainsKey(each.fixedOptionGroupId))
                {
                    datas.Add(each.fixedOptionGroupId, new FixedOptionGroup());
                }

                datas[each.fixedOptionGroupId].AddDataFixedOptionGroup(each);
            }
        }
    }


    sealed class FixedOptionGroup
    {
        Dictionary<int, Database.Configuration.DataFixedOptionGroup> datas = new Dictionary<int, Database.Configuration.DataFixedOptionGroup>();

        internal Database.Configuration.DataFixedOptionGroup[] GetDataFixedOptionGroups()
        {
            // A group is created together with its first row, so after loading this branch is not
            // reached, but an empty group would still yield null.
            if (datas.Count == 0)
            {
                return null;
            }

            return datas.Values.ToArray();
        }

        internal Database.Configuration.DataFixedOptionGroup GetDataFixedOptionGroup(int optionDivision)
        {
            if (!datas.ContainsKey(optionDivision))
            {
                return null;
            }

            return datas[optionDivision];
        }

        internal void AddDataFixedOptionGroup(Database.Configuration.DataFixedOptionGroup dataFixedOptionGroup)
        {
            // Duplicate divisions are skipped instead of making Add throw.
            if (!datas.ContainsKey(dataFixedOptionGroup.optionDivision))
            {
                datas.Add(dataFixedOptionGroup.optionDivision, dataFixedOptionGroup);
            }
        }
    }
}
