/*
 * Groups quest rows by questGroupId into QuestData objects, each ordering its rows by
 * generalTypeCode. SetupDatas creates a group the first time a questGroupId appears and adds each
 * row to it, and Get returns null for unknown group ids. Within a group, First and Last give the
 * entries with the lowest and highest generalTypeCode.
 */
namespace PelveBex.EvilOfDarkness.Server.Configuration
{
    using System.Linq;
    using System.Collections.Generic;
    using PelveBex.EvilOfDarkness.Database.Configuration;

    public sealed class QuestDataTable : GameDatascriptTable
    {
        #region Members

        // Member Key: questGroupId
        private Dictionary<int, QuestData> datas = new Dictionary<int, QuestData>();

        private long version = 0L;

        #endregion

        #region Constructors

        public QuestDataTable(long version)
        {
            this.version = version;
        }

        #endregion

        #region Methods.API

        public QuestData Get(int questGroupId)
        {
            QuestData result = null;
            datas.TryGetValue(questGroupId, out result);
            return result;
        }

        public override bool IsSameVersion(long version)
        {
            return this.version == version;
        }

        #endregion

        #region Methods, DB

        protected override void SetupDatas()
        {
            IList<DataQuestData> quests = configurationDao.gameDatascriptDao.GetDataQuestDatas();
            foreach (DataQuestData quest in quests)
            {
                // A group is created here only together with its first row, so no group built by
                // this table is empty.
                if (datas.ContainsKey(quest.questGroupId) == false)
                    datas.Add(quest.questGroupId, new QuestData());
                
                datas[quest.questGroupId].Add(quest);
            }
        }

        #endregion
    }

    /// <summary>
    /// Ordered set of quest rows for one group; First and Last are worked out on first read and
    /// then cached.
    /// </summary>
    public sealed class QuestData
    {
        #region Members

        // Sorted by generalTypeCode.
        private SortedDictionary<int, DataQuestData> datas = new SortedDictionary<int, DataQuestData>();

        private DataQuestData first = null;
        private DataQuestData last = null;

        #endregion

        #region Constructors

        public QuestData()
        {
        }

        #endregion

        #region Methods.API

        public void Add(DataQuestData data)
        {
            // SortedDictionary keeps keys ascending and throws on a repeated generalTypeCode
            // within the group.
            datas.Add(data.generalTypeCode, data);
        }

        public DataQuestData Get(int generalTypeCode)
        {
            DataQuestData result = null;
            datas.TryGetValue(generalTypeCode, out result);
            return result;
        }

        /// <summary>
        /// Enumerable.First throws on an empty group, and the cached value is kept afterwards, so
        /// all Add calls must happen before First or Last is read.
        /// </summary>
        public DataQuestData First { get { if (first == null) first = datas.Values.First(); return first; } }

        public DataQuestData Last { get { if (last == null) last = datas.Values.Last(); return last; } }

        #endregion
    }
}
