/*
 * Holds the west-area stage rows loaded by SetupDatas in two views: a dictionary keyed by general
 * type code for direct lookup, and a list of Act groups that each hold their own stages. Once
 * loading ends, Sort orders the stages in each Act by stage number in act and orders the Acts by
 * act number, and the first, last and neighbour queries rely on that order. Next and Previous
 * first follow a stage's own next or previous code within its Act, then fall back to the first or
 * last stage of the Act numbered one above or below. The version passed to the constructor is used
 * only by IsSameVersion.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;

using PelveBex;
using PelveBex.EvilOfDarkness.Database;
using PelveBex.EvilOfDarkness.Database.Configuration;
using PelveBex.EvilOfDarkness.Define;

namespace PelveBex.EvilOfDarkness.Server.Configuration
{
    public sealed class WestAreaStageTable : GameDatascriptTable
    {
        // Type Code를 키로 하여 stage 구조데이터 셋트를 저장하는 컨테이너.
        Dictionary<int, DataWestAreaStage> datas = new Dictionary<int, DataWestAreaStage>();
        // ActNumber를 키로 하여 stage 구조 데이터를 Act 단위로 저장하는 컨테이너.
        // ActNumber에 의해서 정렬(Sort)가 필요함.
        List<Act> datasByAct = new List<Act>();

        /// <summary>
        /// Set once by the constructor and read only by IsSameVersion.
        /// </summary>
        long version = 0;

        // Constructor
        public WestAreaStageTable(long version)
        {
            this.version = version;
        }

        // Get stage data by general code.
		public DataWestAreaStage Get(int generalTypeCode)
		{
            DataWestAreaStage result;
            // An unloaded code returns null instead of throwing.
            return datas.TryGetValue(generalTypeCode, out result) ? result : null;
		}

        // Get stage data in act number and stage number in act.
		public DataWestAreaStage Get(sbyte actNumber, sbyte stageNumber)
		{
            // The Act is found by a linear scan, then the stage by stageNumberInAct, so a missing
            // act or a missing stage number both yield null.
            Act act = GetActByNumber(actNumber);
            if (act == null) { return null; }

            return act.GetByStageNumber(stageNumber);
		}

        // Get all stages in act number.
        public DataWestAreaStage[] GetInAct(sbyte actNumber)
        {
            Act act = GetActByNumber(actNumber);
            if (act == null) { return null; }

            // Act.Stages copies the sorted list into a new array, and gives null for an Act with
            // no stages.
            return act.Stages;
        }

        // Get stages in act number and range.
        public DataWestAreaStage[] GetInAct(sbyte actNumber, sbyte stageNumberInActStart, sbyte stageNumberInActEnd)
        {
            Debug.Assert(stageNumberInActStart <= stageNumberInActEnd);
            // When assertions are compiled out, an inverted range returns null rather than an
            // empty array.
            if (stageNumberInActStart > stageNumberInActEnd) { return null; }

            // A single-stage range skips the Act checks and wraps Get's result, so an unknown act
            // or stage gives a one-element array holding null.
            if (stageNumberInActStart == stageNumberInActEnd) { return new DataWestAreaStage[] { Get(actNumber, stageNumberInActStart) }; }

            Act act = GetActByNumber(actNumber);
            if (act == null) { return null; }

            if (act.First == null || act.Last == null) { return null; }

            List<DataWestAreaStage> stageList = new List<DataWestAreaStage>(act.Count);

            // Each number in the inclusive range is looked up on its own; e.g. start 2 and end 4
            // in an act holding stages 1, 2 and 4 yields [stage 2, null, stage 4], because a
            // missing number adds null instead of being skipped.
            for (sbyte i = stageNumberInActStart; i <= stageNumberInActEnd; ++i)
            {
                stageList.Add(act.GetByStageNumber(i));
            }

            return stageList.ToArray();
        }

        // 특정 Act에서 Stage의 수를 조회함.
        public int GetCountInAct(sbyte actNumber)
        {
            Act act = GetActByNumber(actNumber);
            if (act == null) { return 0; }

            return act.Count;
        }

        // 특정 Stage의 이전 Stage 정보를 조회함.
        public DataWestAreaStage Previous(int stageCode)
        {
            DataWestAreaStage data = Get(stageCode);
            Debug.Assert(data != null);
            if (data == null) { return null; }

            sbyte actNumber = (sbyte)data.actNumber;
            Act act = GetActByNumber(actNumber);
            Debug.Assert(act != null);
            if (act == null) { return null; }

            // Act.Previous resolves previousStageCode only among stages of the same Act, so a code
            // that is invalid or points into another Act gives null here.
            DataWestAreaStage result = act.Previous(stageCode);
            // 이전 Act의 마지막 Stage를 검색함.
            if (result == null)
            {
                // The fallback uses act number minus one, not the neighbouring entry in the sorted
                // list: with only acts 1 and 3 loaded, the fallback from act 3 looks for act 2,
                // finds none and returns null.
                Act previousAct = PreviousAct(actNumber);
                if (previousAct != null)
                {
                    // Last is that Act's highest stageNumberInAct because SetupDatas sorted each
                    // Act.
                    result = previousAct.Last;
                }
            }

            return result;
        }

        // 특정 Stage의 다음 Stage 정보를 조회함.
        public DataWestAreaStage Next(int stageCode)
        {
            DataWestAreaStage data = Get(stageCode);
            Debug.Assert(data != null);
            if (data == null) { return null; }

            sbyte actNumber = (sbyte)data.actNumber;
            Act act = GetActByNumber(actNumber);
            Debug.Assert(act != null);
            if (act == null) { return null; }

            // Same rule as Previous: a nextStageCode outside this Act gives null and drops to the
            // Act numbered one higher.
            DataWestAreaStage result = act.Next(stageCode);
            // 다음 Act의 첫 번째 스테이지를 검색함.
            if (result == null)
            {
                Act nextAct = NextAct(actNumber);
                if (nextAct != null)
                {
                    // First is the lowest stageNumberInAct of the next Act after sorting.
                    result = nextAct.First;
                }
            }

            return result;
        }

        // 특정 Act의 첫 번째 데이터를 조회함.
        public DataWestAreaStage GetFirstInAct(sbyte actNumber)
        {
            Act act = GetActByNumber(actNumber);
            return act != null ? act.First : null;
        }

        // 특정 Act의 마지막 데이터를 조회함.
        public DataWestAreaStage GetLastInAct(sbyte actNumber)
        {
            Act act = GetActByNumber(actNumber);
            return act != null ? act.Last : null;
        }

        // Act와는 무관하게 First 데이터를 조회함.
        public DataWestAreaStage First { get { return GetFirstInAct(FirstAct.actNumber); } }

        // Act와는 무관하게 Last 데이터를 조회함.
        public DataWestAreaStage Last { get { return GetLastInAct(LastAct.actNumber); } }

        // 첫 번째 Act 번호를 조회함.
        public sbyte FirstActNumber { get { return FirstAct != null ? FirstAct.actNumber : (sbyte)0; } }
        /// <summary>
        /// Gives 0 when no act is loaded; the Act constructor asserts act numbers are positive, so
        /// 0 does not name a loaded act.
        /// </summary>
        public sbyte LastActNumber { get { return LastAct != null ? LastAct.actNumber : (sbyte)0; } }

        public override bool IsSameVersion(long version)
        {
            return this.version == version;
        }

        // 데이터셋 초기화.
        protected override void SetupDatas()
        {
            // A null list leaves both containers empty, after which every lookup returns null or
            // 0.
            IList<DataWestAreaStage> stages = configurationDao.gameDatascriptDao.WestAreaStageTables;
            if (stages == null) { return; }

            foreach (DataWestAreaStage stage in stages)
            {
                Debug.Assert(stage != null);
                if (stage == null) { continue; }

                // Dictionary.Add throws ArgumentException on a repeated generalTypeCode, which
                // stops the load part way through.
                datas.Add(stage.generalTypeCode, stage);

                // Act 별로 구분해서 저장함.
                sbyte actNumber = (sbyte)stage.actNumber;

                // Acts are created the first time their number appears, so the list stays in input
                // order until Sort runs; GetActByNumber scans linearly and does not depend on that
                // order.
                Act act = GetActByNumber(actNumber);
                if (act == null)
                {
                    act = new Act(actNumber);
                    datasByAct.Add(act);
                }

                act.Add(stage);
            }

            // Must run after every stage is added, since Act.First, Act.Last, FirstAct and LastAct
            // read list positions and assume sorted lists.
            Sort();
        }

        private Act GetActByNumber(sbyte actNumber)
        {
            if (datasByAct == null || datasByAct.Count <= 0) { return null; }

            // Linear search that returns the first Act whose number matches.
            return datasByAct.FirstOrDefault(target => target.actNumber == actNumber);
        }

        private Act GetActByIndex(int index)
        {
            if (datasByAct == null || datasByAct.Count <= 0) { return null; }

            // Returns null whenever Utility.IsValidArrayIndex rejects the index for the current
            // count.
            if (Utility.IsValidArrayIndex(index, datasByAct.Count) == false) { return null; }

            return datasByAct[index];
        }

        // Act 단위의 정렬.
        void Sort()
        {
            // Stages inside each Act are sorted before the Acts themselves; List.Sort is not
            // stable, so stages sharing one stageNumberInAct may end in any order.
            foreach (var act in datasByAct) { act.Sort(); }
            datasByAct.Sort(new ActComparer());
        }

        // Previous Act data.
        private Act PreviousAct(sbyte actNumber)
        {
            if (datasByAct == null || datasByAct.Count <= 0) { return null; }

            // For example act 3 looks up act 2; the cast is needed because sbyte arithmetic
            // produces an int.
            sbyte previousActNumber = (sbyte)(actNumber - 1);
            return GetActByNumber(previousActNumber);
        }

        // Next Act data.
        private Act NextAct(sbyte actNumber)
        {
            if (datasByAct == null || datasByAct.Count <= 0) { return null; }

            sbyte nextActNumber = (sbyte)(actNumber + 1);
            return GetActByNumber(nextActNumber);
        }

        // First Act data.
        private Act FirstAct
        {
            get
            {
                if (datasByAct == null || datasByAct.Count <= 0) { return null; }

                // Index 0 holds the lowest act number only after Sort has run.
                return datasByAct[0];
            }
        }

        // Last Act data.
        private Act LastAct
        {
            get
            {
                if (datasByAct == null || datasByAct.Count <= 0) { return null; }

                int index = Utility.IndexInt.Last(datasByAct.Count);
                return datasByAct[index];
            }
        }

        class ActComparer : IComparer<Act>
        {
            public int Compare(Act x, Act y)
            {
                // Ascending act number, e.g. act 1 before act 2.
                return x.actNumber.CompareTo(y.actNumber);
            }
        }


        class StageComparer : IComparer<DataWestAreaStage>
        {
            public int Compare(DataWestAreaStage x, DataWestAreaStage y)
            {
                // Ascending stageNumberInAct, which makes Act.First the lowest-numbered stage.
                return x.stageNumberInAct.CompareTo(y.stageNumberInAct);
            }
        }

        // Act structure.
        class Act
        {
            public readonly sbyte actNumber;
            /// <summary>
            /// Filled by Add in load order and reordered once by Sort.
            /// </summary>
            List<DataWestAreaStage> stages = new List<DataWestAreaStage>();

            internal Act(sbyte actNumber)
            {
                Debug.Assert(actNumber > 0);
                this.actNumber = actNumber;
            }

            internal void Add(DataWestAreaStage data)
            {
                stages.Add(data);
            }

            internal DataWestAreaStage GetByTypeCode(int stageCode)
            {
                if (stages == null || stages.Count <= 0) { return null; }

                // Matches the general type code only among this Act's stages.
                return stages.FirstOrDefault(target => target.generalTypeCode == stageCode);
            }

            internal DataWestAreaStage GetByStageNumber(sbyte stageNumber)
            {
                if (stages == null || stages.Count <= 0) { return null; }

                return stages.FirstOrDefault(target => target.stageNumberInAct == stageNumber);
            }

            // Stage Number In Act 에 따라서 소팅함.
            internal void Sort()
            {
                if (stages == null || stages.Count <= 0) { return; }

                stages.Sort(new StageComparer());
            }

            // 이전 Stage 정보를 조회함.
            internal DataWestAreaStage Previous(int stageCode)
            {
                if (stages == null || stages.Count <= 0) { return null; }

                DataWestAreaStage stage = GetByTypeCode(stageCode);
                Debug.Assert(stage != null);
                if (stage == null) { return null; }

                // GeneralTypeCode.IsValid gates the link before the lookup; a target in another
                // Act is not found by GetByTypeCode and gives null.
                return GeneralTypeCode.IsValid(stage.previousStageCode) ? GetByTypeCode(stage.previousStageCode) : null;
            }

            // 다음 Stage 정보를 조회함.
            internal DataWestAreaStage Next(int stageCode)
            {
                if (stages == null || stages.Count <= 0) { return null; }

                DataWestAreaStage stage = GetByTypeCode(stageCode);
                Debug.Assert(stage != null);
                if (stage == null) { return null; }

                return GeneralTypeCode.IsValid(stage.nextStageCode) ? GetByTypeCode(stage.nextStageCode) : null;
            }

            internal DataWestAreaStage[] Stages
            {
                get
                {
                    if (stages == null || stages.Count <= 0) { return null; }

                    // ToArray returns a new array, so callers that change it do not reorder this
                    // Act's list.
                    return stages.ToArray();
                }
            }

            internal int Count { get { return stages == null ? 0 : stages.Count; } }

            internal DataWestAreaStage First
            {
                get
                {
                    if (stages == null || stages.Count <= 0) { return null; }

                    // Until Sort runs this is simply the first stage added.
                    return stages.First();
                }
            }

            internal DataWestAreaStage Last
            {
                get
                {
                    if (stages == null || stages.Count <= 0) { return null; }

                    return stages.Last();
                }
            }
        }
    }
}
