/*
 * Stores inventory extension rows by extendGrade in a dictionary and, alongside it, in a list
 * sorted by ascending extendGrade. Get looks up one grade, First and Last read the ends of the
 * sorted list, and Count reports how many rows were loaded. SetupDatas fills both collections in
 * one pass and sorts afterwards; until then every accessor returns null or zero.
 */
using System.Collections.Generic;

using PelveBex.EvilOfDarkness.Database.Configuration;
using PelveBex.Utility;


namespace PelveBex.EvilOfDarkness.Server.Configuration
{
    /// <summary>
    /// InvenExtendTable
    /// </summary>
    public sealed class InvenExtendTable : GameDatascriptTable
    {
        #region fields

        private Dictionary<int, DataInvenExtend> datas = new Dictionary<int, DataInvenExtend>();
        private List<DataInvenExtend> datasByGrade = new List<DataInvenExtend>();
        private long version = 0;

        #endregion

        #region Constructors

        public InvenExtendTable(long version)
        {
            this.version = version;
        }

        #endregion

        #region Methods ////////////////////////////////////////////////////////////////////////////

        public DataInvenExtend Get(int extendGrade)
        {
            return datas.TryGetValue(extendGrade, out DataInvenExtend data) ? data : null;
        }

        /// <summary>
        /// The row with the smallest extendGrade: with grades 2, 0, 1 loaded this is grade 0. Null
        /// when the table is empty.
        /// </summary>
        public DataInvenExtend First
        {
            get
            {
                return (null != datasByGrade && 0 < datasByGrade.Count) ? datasByGrade[0] : null;
            }
        }

        public DataInvenExtend Last
        {
            get
            {
                // The empty check comes first, so IndexInt.Last is never reached with a count of
                // zero.
                if (null == datasByGrade || 0 >= datasByGrade.Count)
                    return null;

                var last = IndexInt.Last(datasByGrade.Count);
                return datasByGrade[last];
            }
        }

        /// <summary>
        /// Equals the number of distinct grades, since datas.Add throws on a repeated grade before
        /// that row reaches the list.
        /// </summary>
        public int Count
        {
            get
            {
                return datasByGrade.Count;
            }
        }

        #endregion

        #region Overrides //////////////////////////////////////////////////////////////////////////

        public override bool IsSameVersion(long version)
        {
            return (this.version == version);
        }

        #endregion

        #region For Server /////////////////////////////////////////////////////////////////////////

        protected override void SetupDatas()
        {
            var dataList = configurationDao.gameDatascriptDao.GetDataInvenExtends();
            foreach (DataInvenExtend data in dataList)
            {
                datas.Add(data.extendGrade, data);
                datasByGrade.Add(data);
            }

            datasByGrade.Sort(new GradeComparer());
        }

        private sealed class GradeComparer : Comparer<DataInvenExtend>
        {
            public override int Compare(DataInvenExtend x, DataInvenExtend y)
            {
                // Ascending by extendGrade; grades are unique, so the unstable List.Sort still
                // produces a single order.
                return x.extendGrade.CompareTo(y.extendGrade);
            }
        }

        #endregion
    }
}
