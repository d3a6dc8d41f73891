/*
 * Groups gacha item rows by gachaItemGroupCode separately for four character classes, so one group
 * code can hold different rows per class. Each row's requiredClass text is parsed into
 * eCharacterClass, ignoring case. Rows for ALL are appended to all four class maps, and rows for
 * one class go only to that class's map. A lookup picks the class map, then the group, and returns
 * a new array of its rows in load order, with class-wide and class-specific rows interleaved as
 * they were read.
 */
using System.Collections.Generic;
using System.Linq;

namespace PelveBex.EvilOfDarkness.Server.Configuration
{
    public sealed class ShopGachaItemGroupTable : GameDatascriptTable
    {
        /// <summary>
        /// A row marked ALL is referenced from all four maps, so the same object appears in each.
        /// </summary>
        private Dictionary<int, GachaItemGroup> datasForBerserker = new Dictionary<int, GachaItemGroup>();
        private Dictionary<int, GachaItemGroup> datasForDemonHunter = new Dictionary<int, GachaItemGroup>();
        private Dictionary<int, GachaItemGroup> datasForArchon = new Dictionary<int, GachaItemGroup>();
        private Dictionary<int, GachaItemGroup> datasForKnight = new Dictionary<int, GachaItemGroup>();

        private long version = 0;

        public ShopGachaItemGroupTable(long version)
        {
            this.version = version;
        }

        /// <summary>
        /// Returns null when classType is none of the four handled classes (ALL included) or the
        /// code is absent from that class's map. Example: for group 7, one row marked ALL and one
        /// marked KNIGHT give two rows for (KNIGHT, 7) but one for (ARCHON, 7).
        /// </summary>
        public Database.Configuration.DataShopGachaItemGroup[] GetDataShopGachaItemGroups(eCharacterClass classType, int gachaItemGroupCode)
        {
            Database.Configuration.DataShopGachaItemGroup[] result = null;

            switch (classType)
            {
                case eCharacterClass.BERSERKER:
                    // Checking first makes a missing code return null instead of letting the
                    // indexer throw KeyNotFoundException; the other three cases follow the same
                    // pattern.
                    if (!datasForBerserker.ContainsKey(gachaItemGroupCode))
                    {
                        return null;
                    }

                    result = datasForBerserker[gachaItemGroupCode].GetDataShopGachaItemGroups();
                    break;

                case eCharacterClass.DEMON_HUNTER:
                    if (!datasForDemonHunter.ContainsKey(gachaItemGroupCode))
                    {
                        return null;
                    }

                    result = datasForDemonHunter[gachaItemGroupCode].GetDataShopGachaItemGroups();
                    break;

                case eCharacterClass.ARCHON:
                    if (!datasForArchon.ContainsKey(gachaItemGroupCode))
                    {
                        return null;
                    }

                    result = datasForArchon[gachaItemGroupCode].GetDataShopGachaItemGroups();
                    break;

                case eCharacterClass.KNIGHT:
                    if (!datasForKnight.ContainsKey(gachaItemGroupCode))
                    {
                        return null;
                    }

                    result = datasForKnight[gachaItemGroupCode].GetDataShopGachaItemGroups();
                    break;
            }

            return result;
        }

        public override bool IsSameVersion(long version)
        {
            return this.version == version;
        }

        protected override void SetupDatas()
        {
            IList<Database.Configuration.DataShopGachaItemGroup> dataShopGachaItemGroups = configurationDao.gameDatascriptDao.GetDataShopGachaItemGroups();
            foreach (Database.Configuration.DataShopGachaItemGroup data in dataShopGachaItemGroups)
            {
                // Passing true makes the match ignore case, so "knight" and "KNIGHT" both parse.
                // Text naming no member makes Enum.Parse throw and stops loading at that row.
                eCharacterClass requiredClass = (eCharacterClass)System.Enum.Parse(typeof(eCharacterClass), data.requiredClass, true);
                // A parsed value other than ALL and the four classes matches no case, so that row
                // is dropped without error.
                switch (requiredClass)
                {
                    case eCharacterClass.ALL:
                        AddAllGachaItem(data);
                        break;

                    case eCharacterClass.BERSERKER:
                        AddBerserkerGachaItem(data);
                        break;

                    case eCharacterClass.DEMON_HUNTER:
                        AddDemonHunterGachaItem(data);
                        break;

                    case eCharacterClass.ARCHON:
                        AddArchonGachaItem(data);
                        break;

                    case eCharacterClass.KNIGHT:
                        AddKnightGachaItem(data);
                        break;
                }
            }
        }

        /// <summary>
        /// Creates the group on first use of its code, then appends, so any number of rows may
        /// share a code within a class.
        /// </summary>
        private void AddBerserkerGachaItem(Database.Configuration.DataShopGachaItemGroup dataShopGachaItemGroup)
        {
            int key = dataShopGachaItemGroup.gachaItemGroupCode;
            if (!datasForBerserker.ContainsKey(dataShopGachaItemGroup.gachaItemGroupCode))
            {
                datasForBerserker.Add(key, new GachaItemGroup());
            }

            datasForBerserker[key].Add(dataShopGachaItemGroup);
        }

        private void AddDemonHunterGachaItem(Database.Configuration.DataShopGachaItemGroup dataShopGachaItemGroup)
        {
            int key = dataShopGachaItemGroup.gachaItemGroupCode;
            if (!datasForDemonHunter.ContainsKey(dataShopGachaItemGroup.gachaItemGroupCode))
            {
                datasForDemonHunter.Add(key, new GachaItemGroup());
            }

            datasForDemonHunter[key].Add(dataShopGachaItemGroup);
        }

        private void AddArchonGachaItem(Database.Configuration.DataShopGachaItemGroup dataShopGachaItemGroup)
        {
            int key = dataShopGachaItemGroup.gachaItemGroupCode;
            if (!datasForArchon.ContainsKey(dataShopGachaItemGroup.gachaItemGroupCode))
            {
                datasForArchon.Add(key, new GachaItemGroup());
            }

            datasForArchon[key].Add(dataShopGachaItemGroup);
        }

        private void AddKnightGachaItem(Database.Configuration.DataShopGachaItemGroup dataShopGachaItemGroup)
        {
            int key = dataShopGachaItemGroup.gachaItemGroupCode;
            if (!datasForKnight.ContainsKey(dataShopGachaItemGroup.gachaItemGroupCode))
            {
                datasForKnight.Add(key, new GachaItemGroup());
            }

            datasForKnight[key].Add(dataShopGachaItemGroup);
        }

        /// <summary>
        /// Routing through the four per-class adders puts a class-wide row into each class's group
        /// at the same point in load order.
        /// </summary>
        private void AddAllGachaItem(Database.Configuration.DataShopGachaItemGroup dataShopGachaItemGroup)
        {
            AddBerserkerGachaItem(dataShopGachaItemGroup);
            AddDemonHunterGachaItem(dataShopGachaItemGroup);
            AddArchonGachaItem(dataShopGachaItemGroup);
            AddKnightGachaItem(dataShopGachaItemGroup);
        }
    }

    /// <summary>
    /// Holds one class's rows for one group code, in the order they were added.
    /// </summary>
    public class GachaItemGroup
    {
        public Database.Configuration.DataShopGachaItemGroup[] GetDataShopGachaItemGroups()
        {
            // An empty group yields null, the same result the table gives for an unknown code.
            if (dataShopGachaItemGroups.Count == 0)
            {
                return null;
            }

            return dataShopGachaItemGroups.ToArray();
        }

        public void Add(Database.Configuration.DataShopGachaItemGroup dataShopGachaItemGroup)
        {
            dataShopGachaItemGroups.Add(dataShopGachaItemGroup);
        }

        private IList<Database.Configuration.DataShopGachaItemGroup> dataShopGachaItemGroups 
            = new List<Database.Configuration.DataShopGachaItemGroup>();
    }
}
