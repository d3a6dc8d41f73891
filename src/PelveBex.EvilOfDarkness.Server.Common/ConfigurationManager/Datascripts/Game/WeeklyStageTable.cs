/*
 * Holds weekly stage rows from the game datascript DAO, indexed two ways: by generalTypeCode for
 * direct lookup, and per DayOfWeek as a list sorted by stageNumberInAct. SetupDatas fills both
 * indexes in one pass and then sorts each day's list, so First and Last on a day mean its lowest
 * and highest stage numbers. Lookups by day and grade search that day's list. Previous and Next
 * shift the grade by one and search again. The version given at construction is used only by
 * IsSameVersion.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using PelveBex.EvilOfDarkness.Database.Configuration;

namespace PelveBex.EvilOfDarkness.Server.Configuration
{
    public sealed class WeeklyStageTable : GameDatascriptTable
    {
        /// <summary>
        /// Keyed by generalTypeCode; a repeated code makes Dictionary.Add throw during SetupDatas.
        /// </summary>
        private Dictionary<int, DataWeeklyStage> datas = new Dictionary<int, DataWeeklyStage>();
        /// <summary>
        /// Keyed by day, not by grade; each list holds that day's stages in ascending
        /// stageNumberInAct order once SetupDatas has finished.
        /// </summary>
        private Dictionary<DayOfWeek, List<DataWeeklyStage>> datasByGrade = new Dictionary<DayOfWeek, List<DataWeeklyStage>>();

        private long version = 0;

        //-------------------------------------------------------------------
        public WeeklyStageTable(long version)
        {
            this.version = version;
        }

        //-------------------------------------------------------------------
        public DataWeeklyStage Get(int generalTypeCode)
        {
            DataWeeklyStage data;
            return datas.TryGetValue(generalTypeCode, out data) ? data : null;
        }

        //-------------------------------------------------------------------
        public DataWeeklyStage Get(DayOfWeek dayType, int grade )
        {
            var datas = GetByDay(dayType);
            if (datas == null ) return null;
            // Searches by stage number, not by list position, so gaps in the numbering do no harm;
            // returns null when no stage on that day has this number.
            return datas.FirstOrDefault(target => target.stageNumberInAct == grade);
        }

        //-------------------------------------------------------------------
        public DataWeeklyStage Previous(DayOfWeek dayType, int grade)
        {
            // Returns null for grade 1 unless a stage numbered 0 exists on that day.
            return Get(dayType, grade - 1);
        }

        //-------------------------------------------------------------------
        public DataWeeklyStage Next(DayOfWeek dayType, int grade)
        {
            // Steps by number, not by position: with stages 1, 2 and 4 on a day, Next(day, 2)
            // looks for 3 and returns null rather than skipping to 4.
            return Get(dayType, grade + 1);
        }

        //-------------------------------------------------------------------
        public DataWeeklyStage First(DayOfWeek dayType)
        {
            var datas = GetByDay(dayType);
            if (datas == null) return null;
            // The list is sorted ascending, so index 0 is the day's lowest stage number.
            return datas.Count > 0 ? datas[0] : null;
        }

        //-------------------------------------------------------------------
        public DataWeeklyStage Last(DayOfWeek dayType)
        {
            var datas = GetByDay(dayType);
            if (datas == null) return null;

            var index = Utility.IndexInt.Last(datas.Count);
            return datas[index];
        }

        //-------------------------------------------------------------------
        public override bool IsSameVersion(long version)
        {
            return this.version == version;
        }

        //-------------------------------------------------------------------
        protected override void SetupDatas()
        {
            IList<DataWeeklyStage> tables = configurationDao.gameDatascriptDao.GetDataWeeklyStages();

            foreach (var table in tables)
            {
                datas.Add(table.generalTypeCode, table);

                // The stored number is cast straight to DayOfWeek, where 0 is Sunday and 6 is
                // Saturday; other values still form a key, but no named day matches it.
                var day = (DayOfWeek) table.dayOfWeek;
                // A list is created the first time a day appears, so only days with at least one
                // row get an entry.
                var datasByGrade = GetByDay(day);
                if ( datasByGrade == null )
                {
                    datasByGrade = new List<DataWeeklyStage>();
                    this.datasByGrade.Add(day, datasByGrade);
                }

                datasByGrade.Add(table);
            }

            // First, Last and the per-day list order depend on this sort, which runs after every
            // row has been added.
            foreach ( var value in this.datasByGrade.Values)
            {
                if ( value == null)
                    continue;

                value.Sort(new StageComparer());
            }
        }

        //-------------------------------------------------------------------
        private List<DataWeeklyStage> GetByDay(DayOfWeek dayType )
        {
            List<DataWeeklyStage> datas;
            return datasByGrade.TryGetValue(dayType, out datas) ? datas : null;
        }

        //-------------------------------------------------------------------
        private sealed class StageComparer : IComparer<DataWeeklyStage>
        {
            public int Compare(DataWeeklyStage x, DataWeeklyStage y)
            {
                // Ascending by stageNumberInAct. List.Sort is not stable, so rows that share a
                // number have no defined order, and Get returns whichever comes first.
                return x.stageNumberInAct.CompareTo(y.stageNumberInAct);
            }
        }
    }
}
