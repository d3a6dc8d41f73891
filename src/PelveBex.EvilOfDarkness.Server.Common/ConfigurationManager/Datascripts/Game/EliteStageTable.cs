/*
 * Indexes elite stages two ways: by general type code in a dictionary, and by act in a list of Act
 * objects that each hold their stages. SetupDatas fills both indexes, then sorts the stages in
 * each act by stageNumberInAct and the acts by actNumber; the first and last accessors depend on
 * that order. Previous and Next follow the previousStageCode and nextStageCode links inside an
 * act. At an act boundary they step to the last or first stage of the act numbered one lower or
 * higher. Most lookups give null for a missing stage or act.
 */
using System.Diagnostics;
using System.Collections.Generic;
using System.Linq;
using PelveBex.EvilOfDarkness.Database.Configuration;



namespace PelveBex.EvilOfDarkness.Server.Configuration
{
	public sealed class EliteStageTable : GameDatascriptTable
	{
		Dictionary<int, DataEliteStage> datas = new Dictionary<int, DataEliteStage>();
		List<Act> datasByAct = new List<Act>();
		long version = 0;


		/// <summary>
		/// The base constructor runs SetupDatas before this body, so version is assigned only after
		/// the data has been loaded.
		/// </summary>
		public EliteStageTable(long version)
		{
			this.version = version;
		}


		public DataEliteStage Get(int generalTypeCode)
		{
			DataEliteStage eliteStage;
			return datas.TryGetValue(generalTypeCode, out eliteStage) ? eliteStage : null;
		}


		/// <summary>
		/// Resolves the act first, then scans its stages for a matching stageNumberInAct; the
		/// result is null if either is missing.
		/// </summary>
		public DataEliteStage Get(sbyte actNumber, sbyte stageNumber)
		{
			Act act = GetActByNumber(actNumber);
			if (act == null) return null;

			return act.GetByStageNumber(stageNumber);
		}


		public DataEliteStage[] GetInAct(sbyte actNumber)
		{
			Act act = GetActByNumber(actNumber);
			if (act == null) return null;

			return act.Stages;
		}


		/// <summary>
		/// @pre		stageInActStart <= stageInActEnd
		/// </summary>
		public DataEliteStage[] GetInAct(sbyte actNumber, sbyte stageNumberInActStart, sbyte stageNumberInActEnd)
		{
			Debug.Assert(stageNumberInActStart <= stageNumberInActEnd);
			if (stageNumberInActStart > stageNumberInActEnd) return null;
			// A single-stage range returns a one-element array, and that element is null if the
			// stage does not exist.
			if (stageNumberInActStart == stageNumberInActEnd) return new DataEliteStage[] { Get(actNumber, stageNumberInActStart) };

			Act act = GetActByNumber(actNumber);
			if (act == null) return null;
			if (act.First == null || act.Last == null) return null;

			List<DataEliteStage> list = new List<DataEliteStage>(act.Count);
			// Every number in the inclusive range gets a slot, so gaps in stage numbering show up
			// as null entries; for example, start 2 and end 4 give three entries for stages 2, 3
			// and 4.
			for (sbyte i = stageNumberInActStart; i <= stageNumberInActEnd; ++i) list.Add(act.GetByStageNumber(i));
			return list.ToArray();
		}


		public int GetCountInAct(sbyte actNumber)
		{
			Act act = GetActByNumber(actNumber);
			if (act == null) return 0;

			return act.Count;
		}


		/// <summary>
		/// First follows the stage's previousStageCode within its own act; if that finds nothing,
		/// falls back to the last stage of act actNumber - 1, so crossing acts only works when act
		/// numbers are consecutive.
		/// </summary>
		public DataEliteStage Previous(int stageCode)
		{
			DataEliteStage dataEliteStage = Get(stageCode);
			Debug.Assert(dataEliteStage != null);
			if (dataEliteStage == null) return null;

			sbyte actNumber = (sbyte)dataEliteStage.actNumber;
			Act act = GetActByNumber(actNumber);
			Debug.Assert(act != null);
			if (act == null) return null;

			DataEliteStage stage = act.Previous(stageCode);
			if (stage == null)
			{
				Act previousAct = PreviousAct(actNumber);
				if (previousAct != null) stage = previousAct.Last;
			}

			return stage;
		}


		/// <summary>
		/// Same as Previous in the other direction: the last stage of act 2 leads to the first
		/// stage of act 3, or to null when act 3 is not loaded.
		/// </summary>
		public DataEliteStage Next(int stageCode)
		{
			DataEliteStage dataEliteStage = Get(stageCode);
			Debug.Assert(dataEliteStage != null);
			if (dataEliteStage == null) return null;

			sbyte actNumber = (sbyte)dataEliteStage.actNumber;
			Act act = GetActByNumber(actNumber);
			Debug.Assert(act != null);
			if (act == null) return null;

			DataEliteStage stage = act.Next(stageCode);
			if (stage == null)
			{
				Act nextAct = NextAct(actNumber);
				if (nextAct != null) stage = nextAct.First;
			}

			return stage;
		}


		public DataEliteStage GetFirstInAct(sbyte actNumber)
		{
			Act act = GetActByNumber(actNumber);
			return act != null ? act.First : null;
		}


		public DataEliteStage GetLastInAct(sbyte actNumber)
		{
			Act act = GetActByNumber(actNumber);
			return act != null ? act.Last : null;
		}


		/// <summary>
		/// Needs at least one loaded act; on an empty table FirstAct is null and reading its
		/// actNumber throws.
		/// </summary>
		public DataEliteStage First
		{
			get { return GetFirstInAct(FirstAct.actNumber); }
		}


		public DataEliteStage Last
		{
			get { return GetLastInAct(LastAct.actNumber); }
		}


		/// <summary>
		/// Gives 0 when no act is loaded; the Act constructor asserts that real act numbers are
		/// above 0.
		/// </summary>
		public sbyte FirstActNumber
		{
			get { return FirstAct != null ? FirstAct.actNumber : (sbyte)0; }
		}


		public sbyte LastActNumber
		{
			get { return LastAct != null ? LastAct.actNumber : (sbyte)0; }
		}


		public override bool IsSameVersion(long version)
		{
			return this.version == version;
		}


		protected override void SetupDatas()
		{
			IList<DataEliteStage> list = configurationDao.gameDatascriptDao.GetDataEliteStages();
			foreach (DataEliteStage each in list)
			{
				datas.Add(each.generalTypeCode, each);

				// register to by-act table
				sbyte actNumber = (sbyte)each.actNumber;
				sbyte stageInAct = (sbyte)each.stageNumberInAct;
				// An act is created when the first stage with its number appears, in load order;
				// numeric order comes from Sort afterwards.
				Act act = GetActByNumber(actNumber);
				if (act == null)
				{
					act = new Act(actNumber);
					datasByAct.Add(act);
				}

				act.Add(each);
			}

			// Sorting has to wait until every row is loaded so that First, Last, FirstAct and
			// LastAct follow numeric order rather than DAO row order.
			Sort();
		}


		Act GetActByNumber(sbyte actNumber)
		{
			if (datasByAct == null || !(datasByAct.Count > 0)) return null;

			return datasByAct.FirstOrDefault(target => target.actNumber == actNumber);
		}


		Act GetActByIndex(int index)
		{
			if (datasByAct == null || !(datasByAct.Count > 0)) return null;
			if (!Utility.IsValidArrayIndex(index, datasByAct.Count)) return null;

			return datasByAct[index];
		}


		void Sort()
		{
			foreach (Act each in datasByAct) each.Sort();
			datasByAct.Sort(new ActComparer());
		}


		Act PreviousAct(sbyte actNumber)
		{
			if (datasByAct == null || !(datasByAct.Count > 0)) return null;

			sbyte previousActNumber = (sbyte)(actNumber - 1);
			return GetActByNumber(previousActNumber);
		}


		Act NextAct(sbyte actNumber)
		{
			if (datasByAct == null || !(datasByAct.Count > 0)) return null;

			sbyte previousActNumber = (sbyte)(actNumber + 1);
			return GetActByNumber(previousActNumber);
		}


		Act FirstAct
		{
			get
			{
				if (datasByAct == null || !(datasByAct.Count > 0)) return null;
				return datasByAct[0];
			}
		}


		Act LastAct
		{
			get
			{
				if (datasByAct == null || !(datasByAct.Count > 0)) return null;

				int last = Utility.IndexInt.Last(datasByAct.Count);
				return datasByAct[last];
			}
		}


		sealed class ActComparer : IComparer<Act>
		{
			public int Compare(Act x, Act y)
			{
				return x.actNumber.CompareTo(y.actNumber);
			}
		}


		sealed class StageComparer : IComparer<DataEliteStage>
		{
			public int Compare(DataEliteStage x, DataEliteStage y)
			{
				return x.stageNumberInAct.CompareTo(y.stageNumberInAct);
			}
		}


		/// <summary>
		/// Holds one act's stages; after Sort the list is ordered by stageNumberInAct, so index 0
		/// is the act's first stage.
		/// </summary>
		sealed class Act
		{
			public readonly sbyte actNumber;

			List<DataEliteStage> stages = new List<DataEliteStage>();


			internal Act(sbyte actNumber)
			{
				Debug.Assert(actNumber > 0);
				this.actNumber = actNumber;
			}


			internal void Add(DataEliteStage data)
			{
				stages.Add(data);
			}


			internal DataEliteStage GetByTypeCode(int stageCode)
			{
				if (stages == null || !(stages.Count > 0)) return null;

				return stages.FirstOrDefault(target => target.generalTypeCode == stageCode);
			}


			internal DataEliteStage GetByStageNumber(sbyte stageNumber)
			{
				if (stages == null || !(stages.Count > 0)) return null;

				return stages.FirstOrDefault(target => target.stageNumberInAct == stageNumber);
			}


			internal void Sort()
			{
				if (stages == null || !(stages.Count > 0)) return;

				// List.Sort is unstable, so stages that share a stageNumberInAct end up in no
				// defined order relative to each other.
				stages.Sort(new StageComparer());
			}


			/// <summary>
			/// Only searches this act, so a previousStageCode that points into another act returns
			/// null and the table falls back to the neighbouring act.
			/// </summary>
			internal DataEliteStage Previous(int stageCode)
			{
				if (stages == null || !(stages.Count > 0)) return null;

				DataEliteStage me = GetByTypeCode(stageCode);
				Debug.Assert(me != null);
				if (me == null) return null;

				if (Define.GeneralTypeCode.IsValid(me.previousStageCode))
				{
					return GetByTypeCode(me.previousStageCode);
				}
				else
				{
					return null;
				}
			}


			internal DataEliteStage Next(int stageCode)
			{
				if (stages == null || !(stages.Count > 0)) return null;

				DataEliteStage me = GetByTypeCode(stageCode);
				Debug.Assert(me != null);
				if (me == null) return null;

				if (Define.GeneralTypeCode.IsValid(me.nextStageCode))
				{
					return GetByTypeCode(me.nextStageCode);
				}
				else
				{
					return null;
				}
			}


			internal DataEliteStage[] Stages
			{
				get
				{
					if (stages == null || !(stages.Count > 0)) return null;
					// Returns a fresh copy, or null rather than an empty array when the act has no
					// stages.
					return stages.ToArray();
				}
			}


			internal int Count
			{
				get { return stages != null ? stages.Count : 0; }
			}


			internal DataEliteStage First
			{
				get
				{
					if (stages == null || !(stages.Count > 0)) return null;
					return stages[0];
				}
			}


			internal DataEliteStage Last
			{
				get
				{
					if (stages == null || !(stages.Count > 0)) return null;

					int last = Utility.IndexInt.Last(stages.Count);
					return stages[last];
				}
			}
		}
	}
}
