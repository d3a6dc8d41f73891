/*
 * Groups gacha grade rows by gachaGradeGroupCode, keeping each group's rows in load order inside a
 * GachaGradeGroup. A lookup returns a new array holding that group's rows, or null when the code
 * is unknown. Many rows may share one code, unlike the one-row-per-key tables.
 */
using System.Collections.Generic;
using System.Linq;

namespace PelveBex.EvilOfDarkness.Server.Configuration
{
    public sealed class ShopGachaGradeGroupTable : GameDatascriptTable
    {
        private Dictionary<int, GachaGradeGroup> datas
            = new Dictionary<int, GachaGradeGroup>();

        private long version = 0;

        public ShopGachaGradeGroupTable(long version)
        {
            this.version = version;
        }

        public Database.Configuration.DataShopGachaGradeGroup[] GetDataShopGachaGradeGroups(int gachaGradeGroupCode)
        {
            // An unknown code returns null. For a known code the caller gets a fresh array, so
            // resizing or reordering it leaves the table alone, though the row objects themselves
            // are shared.
            if (!datas.ContainsKey(gachaGradeGroupCode))
            {
                return null;
            }
            
            return datas[gachaGradeGroupCode].GetDataShopGachaGradeGroups();
        }

        public override bool IsSameVersion(long version)
        {
            return this.version == version;
        }

        protected override void SetupDatas()
        {
            IList<Database.Configuration.DataShopGachaGradeGroup> dataShopGachaGradeGroups = configurationDao.gameDatascriptDao.GetDataShopGachaGradeGroups();
            foreach (Database.Configuration.DataShopGachaGradeGroup data in dataShopGachaGradeGroups)
            {
                int key = data.gachaGradeGroupCode;
                // The group is created the first time its code appears, and later rows with that
                // code are appended rather than rejected.
                if (!datas.ContainsKey(key))
                {
                    datas.Add(key, new GachaGradeGroup());
                }

                datas[key].Add(data);
            }
        }
    }

    /// <summary>
    /// Holds every row read for one grade group code, in the order Add was called.
    /// </summary>
    class  GachaGradeGroup
    {
        public Database.Configuration.DataShopGachaGradeGroup[] GetDataShopGachaGradeGroups()
        {
            // An empty group yields null rather than an empty array. Groups built by SetupDatas
            // always receive a row right after creation.
            if (dataShopGachaGradeGroups.Count == 0)
            {
                return null;
            }

            return dataShopGachaGradeGroups.ToArray();
        }

        public void Add(Database.Configuration.DataShopGachaGradeGroup dataShopGachaGradeGroup)
        {
            dataShopGachaGradeGroups.Add(dataShopGachaGradeGroup);
        }

        private IList<Database.Configuration.DataShopGachaGradeGroup> dataShopGachaGradeGroups 
            = new List<Database.Configuration.DataShopGachaGradeGroup>();
    }
}
