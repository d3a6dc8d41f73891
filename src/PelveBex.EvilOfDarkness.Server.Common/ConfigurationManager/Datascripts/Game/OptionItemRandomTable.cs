/*
 * Groups option item random rows by option random group ID, then by option division within each
 * group. OptionItemRandom serves as the per-group container. SetupDatas creates a container the
 * first time a group ID appears and hands every row to it; the container keeps the first row seen
 * for each division and ignores later ones. Lookups return a whole group as an array or a single
 * row by division, with null when the group or division is absent.
 */
using System.Collections.Generic;
using System.Linq;

using PelveBex.EvilOfDarkness.Database.Configuration;

namespace PelveBex.EvilOfDarkness.Server.Configuration
{
    /// <summary>
    /// 옵션가챠테이블
    /// </summary>
    public sealed class OptionItemRandomTable : GameDatascriptTable
    {
        /// <summary>
        /// One container per optionRandomGroupId.
        /// </summary>
        Dictionary<long, OptionItemRandom> datas = new Dictionary<long, OptionItemRandom>();

        long version = 0;

        public OptionItemRandomTable(long version)
            : base()
        {
            this.version = version;
        }

        /// <summary>
        /// 옵션 아이템 가챠에 나오는 옵션 랜덤그룹 ID에 해당하는 Option 정보를 리턴한다
        /// </summary>
        /// <param name="optionRandomGroupId">옵션 랜덤그룹 ID</param>
        /// <returns>DataOptionItemRandom[]</returns>
        public DataOptionItemRandom[] GetDataOptionItemRandoms(long optionRandomGroupId)
        {
            if (!datas.ContainsKey(optionRandomGroupId))
            {
                return null;
            }

            return datas[optionRandomGroupId].GetDataOptionItemRandoms();
        }

        /// <summary>
        /// 옵션 아이템 가챠에 나오는 옵션 랜덤그룹 ID, Option 구분에 해당하는 Option 정보를 리턴한다
        /// </summary>
        /// <param name="optionRandomGroupId">옵션 랜덤그룹 ID</param>
        /// <param name="optionDivision">옵션 구분</param>
        /// <returns>DataOptionItemRandom</returns>
        public DataOptionItemRandom GetDataOptionItemRandom(long optionRandomGroupId, int optionDivision)
        {
            if (!datas.ContainsKey(optionRandomGroupId))
            {
                return null;
            }

            return datas[optionRandomGroupId].GetDataOptionItemRandom(optionDivision);
        }

        public override bool IsSameVersion(long version)
        {
            return this.version == version;
        }
        protected override void SetupDatas()
        {
            IList<DataOptionItemRandom> loadDatas = configurationDao.gameDatascriptDao.GetDataOptionItemRandoms();

            foreach (DataOptionItemRandom data in loadDatas)
            {
                if (!datas.ContainsKey(data.optionRandomGroupId))
                {
                    // The container is created before the add below, so that line always finds one
                    // for the row's group.
                    datas.Add(data.optionRandomGroupId, new OptionItemRandom());
                }

                datas[data.optionRandomGroupId].AddDataOptionItemRandom(data);
            }
        }
    }

    /// <summary>
    /// Per-group container holding rows keyed by optionDivision.
    /// </summary>
    internal class OptionItemRandom
    {
        private Dictionary<int, DataOptionItemRandom> datas = new Dictionary<int, DataOptionItemRandom>();

        public OptionItemRandom()
        {
        }

        internal DataOptionItemRandom[] GetDataOptionItemRandoms()
        {
            // An empty container gives null rather than an empty array; containers built by
            // SetupDatas always receive the row that caused their creation.
            if (datas.Count == 0)
            {
                return null;
            }

            // A new array on each call, in the dictionary's enumeration order.
            return datas.Values.ToArray();
        }

        internal DataOptionItemRandom GetDataOptionItemRandom(int optionDivision)
        {
            if (!datas.ContainsKey(optionDivision))
            {
                return null;
            }

            return datas[optionDivision];
        }

        internal void AddDataOptionItemRandom(DataOptionItemRandom dataOptionItemRandom)
        {
            // Duplicates do not throw here; a repeated division is skipped, so the first row
            // loaded wins. For example, two rows with division 3 in the same group leave only the
            // earlier one.
            if (!datas.ContainsKey(dataOptionItemRandom.optionDivision))
            {
                datas.Add(dataOptionItemRandom.optionDivision, dataOptionItemRandom);
            }
        }
    }
}
