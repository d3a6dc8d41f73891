/*
 * Groups occupation war season rows by war mode. Each mode is held in a PerMode that indexes its
 * seasons by seasonNumber and also keeps them in a list sorted by seasonNumber. SetupDatas reads
 * all rows, creates a PerMode the first time a mode appears, adds the rows, and then sorts every
 * mode's list. The lookups by time, position, first, last and neighbour all depend on that sorted
 * order. Public methods first find the mode, return null if it has no entry, and otherwise hand
 * the call to its PerMode.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Diagnostics;

using PelveBex.EvilOfDarkness.Database.Configuration;

namespace PelveBex.EvilOfDarkness.Server.Configuration.ServiceData
{
    public sealed class OccupationWarSeasonTable : ServiceDatascriptTable
    {
        internal sealed class PerMode
        {
            /// <summary>
            /// Lookup by season number; Add throws on a repeated seasonNumber within one mode.
            /// </summary>
            private Dictionary<int, TableOccupationWarSeason> datas = new Dictionary<int, TableOccupationWarSeason>();
            /// <summary>
            /// Holds the same rows as datas, in insertion order until Sort runs and ascending by
            /// seasonNumber after that; every index-based and time-based lookup reads this list.
            /// </summary>
            private List<TableOccupationWarSeason> datasBySeason = new List<TableOccupationWarSeason>();

            internal readonly eOccupationWarMode mode = eOccupationWarMode.None;

            internal PerMode(eOccupationWarMode mode)
            {
                this.mode = mode;
            }

            /// <summary>
            /// Empties both collections and sets them to null, so calling Add or any lookup on this
            /// PerMode after Clear throws a NullReferenceException.
            /// </summary>
            internal void Clear()
            {
                if (this.datasBySeason != null)
                {
                    this.datasBySeason.Clear();
                    this.datasBySeason = null;
                }

                if (this.datas != null)
                {
                    this.datas.Clear();
                    this.datas = null;
                }
            }

            internal void Add(TableOccupationWarSeason data)
            {
                // Null rows are ignored, so the list never contains null, and IndexOf(null) below
                // gives -1.
                if (data == null)
                    return;

                this.datas.Add(data.seasonNumber, data);
                this.datasBySeason.Add(data);
            }

            internal TableOccupationWarSeason Get(int seasonNumber)
            {
                TableOccupationWarSeason data;
                return this.datas.TryGetValue(seasonNumber, out data) ? data : null;
            }

            internal TableOccupationWarSeason Get(DateTime dateTime)
            {
                // Returns the first season in list order whose endDatetime is not before dateTime.
                // If season 1 ends at T1 and season 2 at T2, a time after T1 but no later than T2
                // gives season 2. A time after every end gives null.
                return this.datasBySeason.FirstOrDefault(target => dateTime <= target.endDatetime);
            }

            internal TableOccupationWarSeason GetByIndex(int index)
            {
                return index.IsValidArrayIndex(this.datasBySeason.Count) ? this.datasBySeason[index] : null;
            }

            /// <summary>
            /// 호출 후 인덱스 값들이 정상적으로 돌아온다.
            /// </summary>
            internal void Sort()
            {
                // Must run after all rows are added; before that, list positions do not follow
                // season numbers.
                this.datasBySeason.Sort(new SeasonComparer());
            }

            internal TableOccupationWarSeason GetPrevious(int seasonNumber)
            {
                TableOccupationWarSeason item = Get(seasonNumber);
                // An unknown seasonNumber gives a null item, so IndexOf returns -1 and indexPrev
                // is -2, which is not a valid index, and the result is null; the first season
                // gives -1 and also returns null.
                int index = this.datasBySeason.IndexOf(item);
                int indexPrev = index - 1;

                return indexPrev.IsValidArrayIndex(this.datasBySeason.Count) ? GetByIndex(indexPrev) : null;
            }

            internal TableOccupationWarSeason GetPrevious(DateTime dateTime)
            {
                TableOccupationWarSeason item = Get(dateTime);
                // When no season covers dateTime, item is null and index is -1, so no previous
                // season is returned, and a time inside the first season gets none either.
                int index = this.datasBySeason.IndexOf(item);
                int indexPrev = index - 1;

                return indexPrev.IsValidArrayIndex(this.datasBySeason.Count) ? GetByIndex(indexPrev) : null;
            }

            internal TableOccupationWarSeason GetNext(int seasonNumber)
            {
                TableOccupationWarSeason item = Get(seasonNumber);
                int index = this.datasBySeason.IndexOf(item);
                int indexNext = index + 1;

                // The index >= 0 check is needed because an unknown season gives an IndexOf of -1,
                // and -1 + 1 = 0 would otherwise return the first season.
                return index >= 0 && indexNext.IsValidArrayIndex(this.datasBySeason.Count) ? GetByIndex(indexNext) : null;
            }

            internal TableOccupationWarSeason GetNext(DateTime dateTime)
            {
                TableOccupationWarSeason item = Get(dateTime);
                int index = this.datasBySeason.IndexOf(item);
                int indexNext = index + 1;

                // The same guard applies here when dateTime is after every season's end.
                return index >= 0 && indexNext.IsValidArrayIndex(this.datasBySeason.Count) ? GetByIndex(indexNext) : null;
            }

            internal TableOccupationWarSeason[] Datas
            {
                get
                {
                    // Copied from the dictionary, so the array is not guaranteed to be in season
                    // order; null when empty.
                    return this.datas.Count > 0 ? this.datas.Values.ToArray() : null;
                }
            }

            internal TableOccupationWarSeason First
            {
                get
                {
                    return this.datasBySeason[0];
                }
            }

            internal TableOccupationWarSeason Last
            {
                get
                {
                    // The dictionary count equals the list count, because Add writes to both.
                    if (this.datas.Count <= 0)
                        return null;

                    var index = Utility.IndexInt.Last(this.datas.Count);
                    return this.datasBySeason[index];
                }
            }

            internal TableOccupationWarSeason Current
            {
                get
                {
                    // Compares against DateTime.Now, the local clock time.
                    return Get(DateTime.Now);
                }
            }
        }

        internal sealed class SeasonComparer : IComparer<TableOccupationWarSeason>
        {
            public int Compare(TableOccupationWarSeason x, TableOccupationWarSeason y)
            {
                return x.seasonNumber.CompareTo(y.seasonNumber);
            }
        }

        /// <summary>
        /// One PerMode for each war mode; a mode with no rows has no entry.
        /// </summary>
        Dictionary<eOccupationWarMode, PerMode> datas = new Dictionary<eOccupationWarMode, PerMode>();

        public OccupationWarSeasonTable(ConfigurationDao configurationDao)
            : base(configurationDao)
        { }

        public override void Clear()
        {
            // Only removes the PerMode entries; their own Clear is not called here.
            if (this.datas != null)
                this.datas.Clear();
        }

        public TableOccupationWarSeason Get(eOccupationWarMode mode, int seasonNumber)
        {
            PerMode perMode = GetMode(mode);
            // Each mode-specific method has this shape: a mode with no entry returns null instead
            // of throwing.
            return perMode != null ? perMode.Get(seasonNumber) : null;
        }

        public TableOccupationWarSeason Get(eOccupationWarMode mode, DateTime dateTime)
        {
            PerMode perMode = GetMode(mode);
            return perMode != null ? perMode.Get(dateTime) : null;
        }

        public TableOccupationWarSeason GetFirst(eOccupationWarMode mode)
        {
            PerMode perMode = GetMode(mode);
            return perMode != null ? perMode.First : null;
        }

        public TableOccupationWarSeason GetLast(eOccupationWarMode mode)
        {
            PerMode perMode = GetMode(mode);
            return perMode != null ? perMode.Last : null;
        }

        public TableOccupationWarSeason GetPrevious(eOccupationWarMode mode, int seasonNumber)
        {
            PerMode perMode = GetMode(mode);
            return perMode != null ? perMode.GetPrevious(seasonNumber) : null;
        }

        public TableOccupationWarSeason GetPrevious(eOccupationWarMode mode, DateTime dateTime)
        {
            PerMode perMode = GetMode(mode);
            return perMode != null ? perMode.GetPrevious(dateTime) : null;
        }

        public TableOccupationWarSeason GetNext(eOccupationWarMode mode, int seasonNumber)
        {
            PerMode perMode = GetMode(mode);
            return perMode != null ? perMode.GetNext(seasonNumber) : null;
        }

        public TableOccupationWarSeason GetNext(eOccupationWarMode mode, DateTime dateTime)
        {
            PerMode perMode = GetMode(mode);
            return perMode != null ? perMode.GetNext(dateTime) : null;
        }

        public TableOccupationWarSeason[] Get(DateTime dateTime)
        {
            // Keyed by mode, with one season per mode; datas already holds one PerMode per mode,
            // so Add here cannot hit a duplicate key.
            Dictionary<eOccupationWarMode, TableOccupationWarSeason> items = new Dictionary<eOccupationWarMode, TableOccupationWarSeason>();
            foreach (var item in this.datas)
            {
                PerMode mode = item.Value;
                // Debug.Assert fires only in debug builds; the check after it skips a null entry
                // in every build.
                Debug.Assert(mode != null); if (mode == null) continue;

                TableOccupationWarSeason season = mode.Get(dateTime);
                if (season != null)
                    items.Add(mode.mode, season);
            }

            // Holds only the modes that have a season covering dateTime, so the array may be
            // shorter than the number of modes or empty, but never null.
            return items.Values.ToArray();
        }

        protected override void SetupDatas()
        {
            var tables = configurationDao.occupationWarSeasonDao.Select();
            if (tables == null)
                return;

            foreach (var table in tables)
            {
                Debug.Assert(table != null);
                if (table == null) continue;

                // Rows whose mode is None are skipped after the assert, so no PerMode exists for
                // None.
                var mode = (eOccupationWarMode)table.mode;
                Debug.Assert(mode != eOccupationWarMode.None);
                if (mode == eOccupationWarMode.None)
                    continue;

                PerMode perMode = GetMode(mode);
                if (perMode == null)
                {
                    perMode = new PerMode(mode);
                    AddSeason(perMode);
                }

                perMode.Add(table);
            }

            foreach (var item in this.datas)
            {
                PerMode mode = item.Value;
                Debug.Assert(mode != null); if (mode == null) continue;

                mode.Sort();
            }
        }

        private void AddSeason(PerMode data)
        {
            if (data == null)
                return;

            // Dictionary.Add throws if the mode is already present; SetupDatas calls this only
            // after GetMode has found no entry.
            this.datas.Add(data.mode, data);
        }

        private PerMode GetMode(eOccupationWarMode mode)
        {
            PerMode data;
            return this.datas.TryGetValue(mode, out data) ? data : null;
        }
    }
}
