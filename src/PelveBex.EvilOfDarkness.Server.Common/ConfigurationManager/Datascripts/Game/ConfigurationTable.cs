/*
 * Builds in-memory lookup tables from game configuration rows that each table's SetupDatas reads
 * from configurationDao.gameDatascriptDao, then serves them by general type code or other keys.
 * Each table keeps the version passed to its constructor, and IsSameVersion compares a given
 * version against it. StageTable groups stages into per-act buckets, sorted by act number and by
 * stage number within the act, so first/last lookups and previous/next navigation can cross from
 * one act into the neighbouring act. TranscendentStageTable keeps a second list ordered by grade
 * beside its code dictionary, and TranscendentGuardianStoneRewardTable nests a reward dictionary
 * under each stage code. Most lookups return null on a miss rather than throwing.
 */
using PelveBex.EvilOfDarkness.Database.Configuration;
using PelveBex.EvilOfDarkness.Define;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;

namespace PelveBex.EvilOfDarkness.Server.Configuration
{
	/// <summary>
	/// Holds every stage by generalTypeCode and also grouped by act. SetupDatas must finish before
	/// the ordered queries (First, Last, GetFirstInAct, GetLastInAct) mean anything, because the
	/// acts and their stages are only sorted at its end.
	/// </summary>
	public sealed class StageTable : GameDatascriptTable
	{
		/// <summary>
		/// A stage whose generalTypeCode is already present makes Dictionary.Add throw during
		/// SetupDatas.
		/// </summary>
		private Dictionary<int, DataStage> datas = new Dictionary<int, DataStage>();
		/// <summary>
		/// One Act per distinct act number. After Sort they are in ascending act-number order,
		/// which FirstAct and LastAct rely on.
		/// </summary>
		private List<Act> datasByAct = new List<Act>(); // 1 스테이지 데이터 묶기
		private long version = 0L;

		public StageTable(long version)
		{
			this.version = version;
		}

		public DataStage Get(int generalTypeCode)
		{
			DataStage t;
			return datas.TryGetValue(generalTypeCode, out t) ? t : null;
		}

		/// <summary>
		/// Resolves the act, then the first stage in it whose stageNumberInAct matches. Null if
		/// either is absent.
		/// </summary>
		public DataStage Get(sbyte actNumber, sbyte stageNumber)
		{
			Act act = GetActByNumber(actNumber);
			if (act == null) return null;

			return act.GetByStageNumber(stageNumber);
		}

		/// <summary>
		/// Act.Stages builds a new array on each call, so callers may modify it freely. An act with
		/// no stages also yields null.
		/// </summary>
		public DataStage[] GetInAct(sbyte actNumber)
		{
			Act act = GetActByNumber(actNumber);
			if (act == null) return null;

			return act.Stages;
		}

		/// <summary>
		/// Yields one entry per stage number from start to end inclusive. For example, act 2 with
		/// start 3 and end 5 gives the stages numbered 3, 4 and 5, and any number with no stage in
		/// that act gives a null entry. Equal bounds go through Get and give a one-element array
		/// even when that element is null.
		/// </summary>
		public DataStage[] GetInAct(sbyte actNumber, sbyte stageNumberInActStart, sbyte stageNumberInActEnd)
		{
			Debug.Assert(stageNumberInActStart <= stageNumberInActEnd);
			if (stageNumberInActStart > stageNumberInActEnd) return null;
			if (stageNumberInActStart == stageNumberInActEnd) return new DataStage[] { Get(actNumber, stageNumberInActStart) };

			Act act = GetActByNumber(actNumber);
			if (act == null) return null;
			// An act with no stages returns null here instead of an array of nulls.
			if (act.First == null || act.Last == null) return null;

			// Count only sizes the list; the result length is end minus start plus one.
			List<DataStage> result = new List<DataStage>(act.Count);
			for (sbyte stageNumberInAct = stageNumberInActStart; stageNumberInAct <= stageNumberInActEnd; ++stageNumberInAct) result.Add(act.GetByStageNumber(stageNumberInAct));
			return result.ToArray();
		}

		public int GetCountInAct(sbyte actNumber)
		{
			Act act = GetActByNumber(actNumber);
			if (act == null) return 0;

			return act.Count;
		}

		/// <summary>
		/// First asks the current act to follow the stage's previousStageCode link. If that finds
		/// nothing, it falls back to the last stage of the act numbered one lower. For example, the
		/// opening stage of act 3 with no valid link returns the last stage of act 2, or null when
		/// no act 2 exists.
		/// </summary>
		public DataStage Previous(int stageCode)
		{
			DataStage current = Get(stageCode);
			Debug.Assert(current != null);
			if (current == null) return null;

			// Uses the same sbyte cast as SetupDatas so that the act lookup keys match.
			sbyte act0 = (sbyte)current.actNumber;
			Act act = GetActByNumber(act0);
			Debug.Assert(act != null);
			if (act == null) return null;

			DataStage previous = act.Previous(stageCode);
			if (previous == null)
			{
				Act previousAct = PreviousAct(act0);
				if (previousAct != null) previous = previousAct.Last;
			}
			return previous;
		}

		/// <summary>
		/// Mirrors Previous. If the act cannot follow nextStageCode, it takes the first stage of
		/// the act numbered one higher.
		/// </summary>
		public DataStage Next(int stageCode)
		{
			DataStage current = Get(stageCode);
			Debug.Assert(current != null);
			if (current == null) return null;

			sbyte act0 = (sbyte)current.actNumber;
			Act act = GetActByNumber(act0);
			Debug.Assert(act != null);
			if (act == null) return null;

			DataStage next = act.Next(stageCode);
			if (next == null)
			{
				Act nextAct = NextAct(act0);
				if (nextAct != null) next = nextAct.First;
			}
			return next;
		}

		/// <summary>
		/// After Sort this is the stage with the lowest stageNumberInAct in that act.
		/// </summary>
		public DataStage GetFirstInAct(sbyte actNumber)
		{
			Act act = GetActByNumber(actNumber);
			return act != null ? act.First : null;
		}

		public DataStage GetLastInAct(sbyte actNumber)
		{
			Act act = GetActByNumber(actNumber);
			return act != null ? act.Last : null;
		}

		/// <summary>
		/// Reads FirstAct.actNumber directly, so it requires at least one stage to have been
		/// loaded; with none, FirstAct is null and this throws.
		/// </summary>
		public DataStage First
		{
			get { return GetFirstInAct(FirstAct.actNumber); }
		}

		/// <summary>
		/// Needs at least one loaded stage, for the same reason as First.
		/// </summary>
		public DataStage Last
		{
			get { return GetLastInAct(LastAct.actNumber); }
		}

		/// <summary>
		/// Gives 0 when nothing is loaded; Act's constructor asserts that act numbers are above
		/// zero.
		/// </summary>
		public sbyte FirstActNumber
		{
			get { return FirstAct != null ? FirstAct.actNumber : (sbyte)0; }
		}

		public sbyte LastActNumber
		{
			get { return LastAct != null ? LastAct.actNumber : (sbyte)0; }
		}

		#region GameDatascriptTable

		public override bool IsSameVersion(long version)
		{
			return this.version == version;
		}

		/// <summary>
		/// For each row, records the stage by code, finds or creates the Act for its act number,
		/// and appends the stage to that act. Sort runs only after every row is added.
		/// </summary>
		protected override void SetupDatas()
		{
			IList<DataStage> dataStages = configurationDao.gameDatascriptDao.GetDataStages();
			foreach (DataStage data in dataStages)
			{
				datas.Add(data.generalTypeCode, data);

				sbyte act = (sbyte)data.actNumber;
				Act data0 = GetActByNumber(act);
				if (data0 == null)
				{
					data0 = new Act(act);
					datasByAct.Add(data0);
				}
				data0.Add(data);
			}

			// Without this sort, First and Last on both the table and each act would follow load
			// order instead of number order.
			Sort();
		}

		#endregion

		#region Private Methods

		/// <summary>
		/// Linear scan. Because SetupDatas creates at most one Act per number, at most one can
		/// match.
		/// </summary>
		private Act GetActByNumber(sbyte actNumber)
		{
			if (datasByAct == null || !(datasByAct.Count > 0)) return null;
			return datasByAct.FirstOrDefault(target => target.actNumber == actNumber);
		}

		/// <summary>
		/// Null when the list is empty or Utility.IsValidArrayIndex rejects the index.
		/// </summary>
		private Act GetActByIndex(int index)
		{
			if (datasByAct == null || !(datasByAct.Count > 0)) return null;
			if (!Utility.IsValidArrayIndex(index, datasByAct.Count)) return null;
			return datasByAct[index];
		}

		/// <summary>
		/// Sorts each act's stages by stageNumberInAct, then the acts by act number. List.Sort is
		/// unstable, so stages sharing a stage number may end up in any order.
		/// </summary>
		private void Sort()
		{
			foreach (Act act in datasByAct) act.Sort();
			datasByAct.Sort(new ActComparer());
		}

		/// <summary>
		/// Works by act number, not list position, so a gap in numbering gives null. For example,
		/// with only acts 1 and 3 loaded, PreviousAct(3) looks for act 2 and finds none.
		/// </summary>
		private Act PreviousAct(sbyte actNumber)
		{
			if (datasByAct == null || !(datasByAct.Count > 0)) return null;

			sbyte previousAct = (sbyte)(actNumber - 1);
			return GetActByNumber(previousAct);
		}

		private Act NextAct(sbyte actNumber)
		{
			if (datasByAct == null || !(datasByAct.Count > 0)) return null;

			sbyte nextAct = (sbyte)(actNumber + 1);
			return GetActByNumber(nextAct);
		}

		/// <summary>
		/// After Sort this is the act with the lowest number.
		/// </summary>
		private Act FirstAct
		{
			get
			{
				if (datasByAct == null || !(datasByAct.Count > 0)) return null;
				return datasByAct[0];
			}
		}

		/// <summary>
		/// Takes the element at the index Utility.IndexInt.Last computes from the list count.
		/// </summary>
		private Act LastAct
		{
			get
			{
				if (datasByAct == null || !(datasByAct.Count > 0)) return null;
				int last = Utility.IndexInt.Last(datasByAct.Count);
				return datasByAct[last];
			}
		}

		#endregion

		#region Sub-classes

		private sealed class ActComparer : IComparer<Act>
		{
			#region IComparer<Act>

			public int Compare(Act x, Act y)
			{
				return x.actNumber.CompareTo(y.actNumber);
			}

			#endregion
		}

		private sealed class StageComparer : IComparer<DataStage>
		{
			#region IComparer<DataStage>

			public int Compare(DataStage x, DataStage y)
			{
				return x.stageNumberInAct.CompareTo(y.stageNumberInAct);
			}

			#endregion
		}

		/// <summary>
		/// Stages sharing one act number, kept in load order until Sort orders them by
		/// stageNumberInAct.
		/// </summary>
		private sealed class Act
		{
			#region Public Members

			public readonly sbyte actNumber;

			#endregion

			#region Private Members

			private List<DataStage> stages = new List<DataStage>();

			#endregion

			#region Public Metheds

			internal Act(sbyte actNumber)
			{
				// The assertion only checks in debug builds; release builds accept any act number.
				Debug.Assert(actNumber > 0);
				this.actNumber = actNumber;
			}

			internal void Add(DataStage data)
			{
				stages.Add(data);
			}

			/// <summary>
			/// Linear scan over this act only; stages from other acts are never found here.
			/// </summary>
			internal DataStage GetByTypeCode(int stageCode)
			{
				if (stages == null || !(stages.Count > 0)) return null;
				return stages.FirstOrDefault(target => target.generalTypeCode == stageCode);
			}

			internal DataStage GetByStageNumber(sbyte stageNumber)
			{
				if (stages == null || !(stages.Count > 0)) return null;
				return stages.FirstOrDefault(target => target.stageNumberInAct == stageNumber);
			}

			internal void Sort()
			{
				if (stages == null || !(stages.Count > 0)) return;
				stages.Sort(new StageComparer());
			}

			/// <summary>
			/// Follows the stage's own previousStageCode link rather than its list position, and
			/// resolves the link only within this act. A link pointing into another act yields
			/// null, which makes StageTable.Previous fall back to the previous act's last stage.
			/// </summary>
			internal DataStage Previous(int stageCode)
			{
				if (stages == null || !(stages.Count > 0)) return null;

				DataStage current = GetByTypeCode(stageCode);
				Debug.Assert(current != null);
				if (current == null) return null;
				return GeneralTypeCode.IsValid(current.previousStageCode) ? GetByTypeCode(current.previousStageCode) : null;
			}

			/// <summary>
			/// Same as Previous but follows nextStageCode. An unresolved link sends StageTable.Next
			/// on to the next act's first stage.
			/// </summary>
			internal DataStage Next(int stageCode)
			{
				if (stages == null || !(stages.Count > 0)) return null;

				DataStage current = GetByTypeCode(stageCode);
				Debug.Assert(current != null);
				if (current == null) return null;
				return GeneralTypeCode.IsValid(current.nextStageCode) ? GetByTypeCode(current.nextStageCode) : null;
			}

			#endregion

			#region Public Properties

			/// <summary>
			/// Returns null rather than an empty array when the act has no stages.
			/// </summary>
			internal DataStage [] Stages
			{
				get { return stages != null && stages.Count > 0 ? stages.ToArray() : null; }
			}

			internal int Count
			{
				get { return stages != null ? stages.Count : 0; }
			}

			/// <summary>
			/// After Sort this is the stage with the smallest stageNumberInAct.
			/// </summary>
			internal DataStage First
			{
				get
				{
					if (stages == null || !(stages.Count > 0)) return null;
					return stages[0];
				}
			}

			internal DataStage Last
			{
				get
				{
					if (stages == null || !(stages.Count > 0)) return null;
					int last = Utility.IndexInt.Last(stages.Count);
					return stages[last];
				}
			}

			#endregion
		}

		#endregion
	}

	/// <summary>
	/// Cutscene rows keyed by generalTypeCode. Unlike StageTable, a repeated code is skipped rather
	/// than throwing.
	/// </summary>
	public sealed class StoryCutSceneTable : GameDatascriptTable
	{
		#region properties	

		private Dictionary<int, DataStoryCutscene> datas = new Dictionary<int, DataStoryCutscene>();
		private long version = 0L;

		public StoryCutSceneTable(long version)
		{
			this.version = version;
		}

		#endregion 

		#region get method
		public DataStoryCutscene GetDataStoryCutScene(int generalTypeCode)
		{
			if(datas.ContainsKey(generalTypeCode) == false)
			{
				return null;
			}

			return datas[generalTypeCode];
		}

		#endregion

		#region gameDataScriptable member

		/// <summary>
		/// gameDataScriptable member
		/// </summary>
		public override bool IsSameVersion(long version)
		{
			return this.version == version;
		}

		/// <summary>
		/// gameDataScriptable member
		/// </summary>
		protected override void SetupDatas()
		{
			IList<DataStoryCutscene> dataStoryCutScenes =
				configurationDao.gameDatascriptDao.GetDataStoryCutScenes();

			foreach (DataStoryCutscene data in dataStoryCutScenes)
			{
				// The first row seen for a code wins; later duplicates are dropped silently.
				if(datas.ContainsKey(data.generalTypeCode) == false)
				{
					datas.Add(data.generalTypeCode, data);
				}
			}
		}
		#endregion
	}

	/// <summary>
	/// Town rows keyed by generalTypeCode, with a second lookup by in-game mode.
	/// </summary>
	public sealed class TownTable : GameDatascriptTable
	{
		#region properties	

		private Dictionary<int, DataTown> datas = new Dictionary<int, DataTown>();
		private long version = 0L;

		public TownTable(long version)
		{
			this.version = version;
		}

		#endregion 

		#region get method
		public DataTown Get(int generalTypeCode)
		{
			DataTown t;
			return datas.TryGetValue(generalTypeCode, out t) ? t : null;
		}

		/// <summary>
		/// Linear scan comparing stageType with the enum's integer value. If several towns share
		/// that value, which one comes back follows dictionary enumeration order, which nothing
		/// here controls.
		/// </summary>
		public DataTown Get(TableEnum.eInGameMode mode)
		{
			return datas.Values.FirstOrDefault(target => target.stageType == (int)mode);
		}
		#endregion

		#region gameDataScriptable member

		/// <summary>
		/// gameDataScriptable member
		/// </summary>
		public override bool IsSameVersion(long version)
		{
			return this.version == version;
		}

		/// <summary>
		/// gameDataScriptable member
		/// </summary>
		protected override void SetupDatas()
		{
			IList<DataTown> dataTowns =
				configurationDao.gameDatascriptDao.GetDataTowns();

			foreach (DataTown data in dataTowns)
			{
				// A repeated generalTypeCode makes Add throw.
				datas.Add(data.generalTypeCode, data);
			}
		}
		#endregion
	}

	/// <summary>
	/// 神刻探検の盟誓ステージ報酬。
	/// </summary>
	public sealed class TranscendentGuardianStoneRewardTable : GameDatascriptTable
	{
		#region properties	

		/// <summary>
		/// Keyed by stageGeneralCode; each value holds every reward row for that stage, keyed by
		/// reward code.
		/// </summary>
		private Dictionary<int, TranscendentGuardianStoneReward> datas = new Dictionary<int, TranscendentGuardianStoneReward>();
		private long version = 0L;

		public TranscendentGuardianStoneRewardTable(long version)
		{
			this.version = version;
		}

		#endregion

		#region get method

		/// <summary>
		/// 探検ステージコードを指定して転移ステージの解放報酬を取得する。
		/// </summary>
		public DataTranscendentGuardianStoneReward[] GetDataTranscendentGuardianStoneRewards(int stageGeneralCode)
		{
			// Null for an unknown stage. Holders are only created when a reward is added, so a
			// known stage always has at least one reward.
			if (datas.ContainsKey(stageGeneralCode) == false)
			{
				return null;
			}
			return datas[stageGeneralCode].GetDataTranscendentGuardianStoneRewards();
		}

		/// <summary>
		/// 探検ステージコード、報酬コードを指定して、転移ステージの解放報酬を取得する。
		/// </summary>
		public DataTranscendentGuardianStoneReward GetDataTranscendentGuardianStoneReward(int stageGeneralCode, int rewardGeneralCode)
		{
			if (datas.ContainsKey(stageGeneralCode) == false)
			{
				return null;
			}
			return datas[stageGeneralCode].GetDataTranscendentGuardianStoneReward(rewardGeneralCode);
		}

		#endregion

		#region gameDataScriptable member

		/// <summary>
		/// gameDataScriptable member
		/// </summary>
		public override bool IsSameVersion(long version)
		{
			return this.version == version;
		}

		/// <summary>
		/// gameDataScriptable member
		/// </summary>
		protected override void SetupDatas()
		{
			IList<DataTranscendentGuardianStoneReward> dataTranscendentGuardianStoneRewards =
		configurationDao.gameDatascriptDao.GetDataTranscendentGuardianStoneRewards();

			// Groups rows by stage: creates the holder the first time a stage code appears, then
			// adds the row. The same reward code may appear under different stages, but a repeat
			// within one stage throws from the inner Add.
			foreach (DataTranscendentGuardianStoneReward data in dataTranscendentGuardianStoneRewards)
			{
				if (datas.ContainsKey(data.stageGeneralCode) == false)
				{
					datas.Add(data.stageGeneralCode, new TranscendentGuardianStoneReward());
				}
				datas[data.stageGeneralCode].AddDataTranscendentGuardianStoneReward(data);
			}

		}
		#endregion
	}

	/// <summary>
	/// 神刻探検の盟誓ステージ報酬データ
	/// </summary>
	internal sealed class TranscendentGuardianStoneReward
	{
		#region properties	

		private Dictionary<int, DataTranscendentGuardianStoneReward> dataTranscendentGuardianStoneRewardDic = new Dictionary<int, DataTranscendentGuardianStoneReward>();

		#endregion

		#region get method
		/// <summary>
		/// Returns a new array of the values on each call, or null when the holder is empty.
		/// </summary>
		public DataTranscendentGuardianStoneReward[] GetDataTranscendentGuardianStoneRewards()
		{
			if (dataTranscendentGuardianStoneRewardDic.Count == 0)
			{
				return null;
			}
			return dataTranscendentGuardianStoneRewardDic.Values.ToArray();
		}

		/// <summary>
		/// 報酬コードから報酬データを返却します。
		/// </summary>
		public DataTranscendentGuardianStoneReward GetDataTranscendentGuardianStoneReward(int rewardGeneralCode)
		{
			if (dataTranscendentGuardianStoneRewardDic.ContainsKey(rewardGeneralCode) == false)
			{
				return null;
			}

			return dataTranscendentGuardianStoneRewardDic[rewardGeneralCode];
		}

		public void AddDataTranscendentGuardianStoneReward(DataTranscendentGuardianStoneReward dataTranscendentGuardianStoneReward)
		{
			// Keyed by rewardGeneralCode; a duplicate code throws.
			dataTranscendentGuardianStoneRewardDic.Add(dataTranscendentGuardianStoneReward.rewardGeneralCode, dataTranscendentGuardianStoneReward);
		}

		#endregion
	}
	
	/// <summary>
	/// 転移ステージの解放報酬。
	/// </summary>
	public sealed class TranscendentStageRewardTable : GameDatascriptTable
	{
		#region properties	

		/// <summary>
		/// Keyed by rewardGeneralCode; a repeated code makes Add in SetupDatas throw.
		/// </summary>
		private Dictionary<int, DataTranscendentStageReward> datas = new Dictionary<int, DataTranscendentStageReward>();
		private long version = 0L;

		public TranscendentStageRewardTable(long version)
		{
			this.version = version;
		}

		#endregion

		#region get method

		/// <summary>
		/// 報酬コードから報酬データを返却します。
		/// </summary>
		public DataTranscendentStageReward GetDataTranscendentStageReward(int rewardGeneralCode)
		{
			if (datas.ContainsKey(rewardGeneralCode) == false)
			{
				return null;
			}
			return datas[rewardGeneralCode];
		}

		#endregion

		#region gameDataScriptable member

		/// <summary>
		/// gameDataScriptable member
		/// </summary>
		public override bool IsSameVersion(long version)
		{
			return this.version == version;
		}

		/// <summary>
		/// gameDataScriptable member
		/// </summary>
		protected override void SetupDatas()
		{
			IList<DataTranscendentStageReward> dataTranscendentStageRewards =
				configurationDao.gameDatascriptDao.GetDataTranscendentStagerewards();

			foreach (DataTranscendentStageReward data in dataTranscendentStageRewards)
			{
				datas.Add(data.rewardGeneralCode, data);
			}
		}
		#endregion
	}

	/// <summary>
	/// 転移ステージ、または、その他のステージに移動できる転移関係。
	/// </summary>
	public sealed class TranscendentStageTable : GameDatascriptTable
	{
		#region Sub-classes

		/// <summary>
		/// 転移ステージ比較クラス。
		/// <remarks>階級にソートする。</remarks>
		/// </summary>
		private sealed class StageComparer : IComparer<DataTranscendentStage>
		{
			#region IComparer<DataTranscendentStage>

			/// <summary>
			/// Orders by stageNumberInAct, which this table treats as the grade.
			/// </summary>
			public int Compare(DataTranscendentStage x, DataTranscendentStage y)
			{
				return x.stageNumberInAct.CompareTo(y.stageNumberInAct);
			}

			#endregion
		}

		#endregion
	
		#region properties	

		/// <summary>
		/// The same records are stored twice: by code here, and in datasByGrade sorted by grade for
		/// ordered access.
		/// </summary>
		private Dictionary<int, DataTranscendentStage> datas = new Dictionary<int, DataTranscendentStage>();
		private List<DataTranscendentStage> datasByGrade=new List<DataTranscendentStage>();
		private long version = 0L;

		public TranscendentStageTable(long version)
		{
			this.version = version;
		}

		#endregion

		#region get method

		/// <summary>
		/// 転移ステージテーブル情報を返却する。
		/// </summary>
		public DataTranscendentStage GetByTypeCode(int generalTypeCode)
		{
			DataTranscendentStage t;
			return datas.TryGetValue(generalTypeCode, out t) ? t : null;
		}

		/// <summary>
		/// 階級を指定して、転移ステージを返却する。
		/// </summary>
		public DataTranscendentStage GetByGrade(int grade)
		{
			// Linear scan returning the first record whose stageNumberInAct equals the grade. If
			// two records share a grade, which one comes back depends on the unstable sort order.
			return datasByGrade.FirstOrDefault(target => target.stageNumberInAct == grade);
		}

		/// <summary>
		/// 移動ステージコードを指定して、転移ステージを返却する。
		/// </summary>
		public DataTranscendentStage PreviousByTypeCode(int generalTypeCode)
		{
			// Navigates by numeric grade. For example, a stage of grade 4 returns the grade 3
			// stage, while grade 1 asks for grade 0 and normally gets null. A gap in grades also
			// gives null.
			DataTranscendentStage stage = GetByTypeCode(generalTypeCode);
			if (stage == null)return null;           
			return PreviousByGrade(stage.stageNumberInAct);
		}

		/// <summary>
		/// 階級を指定して、転移ステージを返却する。
		/// </summary>
		public DataTranscendentStage PreviousByGrade(int grade)
		{
			return GetByGrade(grade - 1);
		}


		/// <summary>
		/// 移動ステージコードを指定して、転移ステージを返却する。
		/// </summary>
		public DataTranscendentStage NextByTypeCode(int generalTypeCode)
		{
			// An unknown code returns null before any grade lookup is attempted.
			DataTranscendentStage stage = GetByTypeCode(generalTypeCode);
			if (stage == null) return null;   
			return NextByGrade(stage.stageNumberInAct);		
		}

		/// <summary>
		/// 階級を指定して、転移ステージを返却する。
		/// </summary>
		public DataTranscendentStage NextByGrade(int grade)
		{
			return GetByGrade(grade + 1);
		}

		/// <summary>
		/// The lowest grade once SetupDatas has sorted the list.
		/// </summary>
		public DataTranscendentStage First
		{
			get { return datasByGrade.Count > 0 ? datasByGrade[0] : null; }
		}

		public DataTranscendentStage Last
		{
			get
			{
				if (datasByGrade.Count <= 0) return null;

				int last = Utility.IndexInt.Last(datasByGrade.Count);
				return datasByGrade[last];
			}
		}

		#endregion

		#region gameDataScriptable member

		/// <summary>
		/// gameDataScriptable member
		/// </summary>
		public override bool IsSameVersion(long version)
		{
			return this.version == version;
		}

		/// <summary>
		/// gameDataScriptable member
		/// </summary>
		protected override void SetupDatas()
		{
			IList<DataTranscendentStage> dataTranscendentStages =
				configurationDao.gameDatascriptDao.GetDataTranscendentStages();

			foreach (DataTranscendentStage data in dataTranscendentStages)
			{
				datas.Add(data.generalTypeCode, data);
				datasByGrade.Add(data);
			}

			// Must run after all rows are added, or First and Last would follow load order.
			datasByGrade.Sort(new StageComparer());
		}
		#endregion
	}
	
	/// <summary>
	/// チュートリアルデータ
	/// </summary>
	public sealed class TutorialDataTable : GameDatascriptTable
	{
		#region properties	

		/// <summary>
		/// Holds only tutorial rows that pass the questType filter in SetupDatas.
		/// </summary>
		private Dictionary<int, DataTutorialData> datas = new Dictionary<int, DataTutorialData>();
		private long version = 0L;

		public TutorialDataTable(long version)
		{
			this.version = version;
		}

		#endregion 

		#region get method
		public DataTutorialData GetDataTutorialData(int generalTypeCode)
		{
			if (datas.ContainsKey(generalTypeCode) == false)
			{
				return null;
			}

			return datas[generalTypeCode];
		}

		/// <summary>
		/// Null when empty; otherwise the final element in the dictionary's value enumeration, with
		/// no sort applied here.
		/// </summary>
		public DataTutorialData GetDataTutorialDataByLast()
		{
			if(datas.Count == 0)
			{
				return null;
			}

			return datas.Values.Last();
		}

		#endregion

		#region gameDataScriptable member

		/// <summary>
		/// gameDataScriptable member
		/// </summary>
		public override bool IsSameVersion(long version)
		{
			return this.version == version;
		}

		/// <summary>
		/// gameDataScriptable member
		/// </summary>
		protected override void SetupDatas()
		{
			IList<DataTutorialData> dataTutorialDatas =
				configurationDao.gameDatascriptDao.GetDataTutorialDatas();

			foreach (DataTutorialData data in dataTutorialDatas)
			{
				// Rows with any other questType are dropped, so lookups for them return null. A
				// repeated code among the kept rows makes Add throw.
				if(data.questType == 1)
					datas.Add(data.generalTypeCode, data);
			}
		}
		#endregion
	}
	
	/// <summary>
	/// 週間のステージ報酬。
	/// </summary>
	public sealed class WeeklyStageRewardTable : GameDatascriptTable
	{
		#region properties	

		/// <summary>
		/// Weekly reward rows keyed by rewardGeneralCode.
		/// </summary>
		private Dictionary<int, DataWeeklyStageReward> datas = new Dictionary<int, DataWeeklyStageReward>();
		private long version = 0L;

		public WeeklyStageRewardTable(long version)
		{
			this.version = version;
		}

		#endregion

		#region get method

		/// <summary>
		/// 報酬コードから報酬データを返却する。
		/// </summary>
		public DataWeeklyStageReward GetDataWeeklyStageReward(int rewardGeneralCode)
		{
			if (datas.ContainsKey(rewardGeneralCode) == false)
			{
				return null;
			}

			return datas[rewardGeneralCode];
		}

		#endregion

		#region gameDataScriptable member

		/// <summary>
		/// gameDataScriptable member
		/// </summary>
		public override bool IsSameVersion(long version)
		{
			return this.version == version;
		}
		
		/// <summary>
		/// gameDataScriptable member
		/// </summary>
		protected override void SetupDatas()
		{
			IList<DataWeeklyStageReward> dataWeeklyStageRewards =
				configurationDao.gameDatascriptDao.GetDataWeeklyStageRewards();

			foreach (DataWeeklyStageReward data in dataWeeklyStageRewards)
			{
				// A repeated rewardGeneralCode makes Add throw.
				datas.Add(data.rewardGeneralCode, data);
			}
		}
		#endregion
	}
}
