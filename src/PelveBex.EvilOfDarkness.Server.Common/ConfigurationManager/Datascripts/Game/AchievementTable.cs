/*
 * Loads achievement rows once through the inherited DAO and indexes them two ways: by general type
 * code in a dictionary, and by a four-part key of type, high, mid and low in a list of Group
 * objects. Within each group the rows are sorted by general type code after loading, so a grade is
 * just a zero-based position in that order. Group lookups scan the list linearly. Callers can walk
 * every group by passing indexes 0 to GroupCount - 1 to GetGroupType and then querying each group
 * by its key.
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
	/// 업적 덱이터 테이블
	/// </summary>
	public sealed class AchievementTable : GameDatascriptTable
	{
		#region [클래스] - 업적 그룹 정보 클래스
		/// <summary>
		/// Holds the rows for one four-part key. After Sort, index n of datas is grade n: with
		/// codes 305, 301 and 303 loaded, grade 0 is 301 and LastGrade is 2, which gives 305.
		/// </summary>
		private class Group
		{
			/************************************************************************/
			/* PROPERTIES                                                           */
			/************************************************************************/
			internal readonly eAchievementType type;
			internal readonly eAchievementGroupHigh high;
			internal readonly eAchievementGroupMid mid;
			internal readonly int low;
			/// <summary>
			/// Not readonly because Sort replaces the whole list with a newly ordered one.
			/// </summary>
			private List<DataAchievement> datas = new List<DataAchievement>();			// 업적 데이타 목록
			
			/// <summary>
			/// ToArray builds a new array on each call, so callers cannot change the group's list
			/// through the result.
			/// </summary>
			internal DataAchievement[] Datas { get { return this.datas.ToArray(); } }
			internal int DatasCount { get { return this.datas.Count; } }
			/// <summary>
			/// -1 marks an empty group; FirstGradeData or LastGradeData would then fail the assert,
			/// and the list indexer throws ArgumentOutOfRangeException.
			/// </summary>
			internal int FirstGrade { get { return (this.datas.Count > 0) ? 0 : -1; } }
			internal int LastGrade  { get { return (this.datas.Count > 0) ? this.datas.Count - 1 : -1; } }
			internal DataAchievement FirstGradeData
			{
				get
				{
					Debug.Assert(Utility.IsValidArrayIndex(this.FirstGrade, this.datas.Count));
					return this.datas[this.FirstGrade];
				}
			}
			internal DataAchievement LastGradeData
			{
				get
				{
					Debug.Assert(Utility.IsValidArrayIndex(this.LastGrade, this.datas.Count));
					return this.datas[this.LastGrade];
				}
			}


			/************************************************************************/
			/* METHODS                                                              */
			/************************************************************************/
			internal Group(eAchievementType type, eAchievementGroupHigh high, eAchievementGroupMid mid, int low)
			{
				this.type = type;
				this.high = high;
				this.mid = mid;
				this.low = low;
			}

			internal void Clear()
			{
				if (this.datas != null)
					this.datas.Clear();
			}

			internal void Add(DataAchievement data)
			{
				Debug.Assert(data != null);
				if (data == null)
					return;

				this.datas.Add(data);
			}

			internal DataAchievement GetByTypeCode(int typeCode)
			{
				Debug.Assert(GeneralTypeCode.IsValid(typeCode));
				if (!GeneralTypeCode.IsValid(typeCode))
					return null;

				return this.datas.FirstOrDefault(target => target.generalTypeCode == typeCode);
			}

			internal DataAchievement GetByGrade(int grade)
			{
				// Debug.Assert only runs in debug builds, so release builds rely on the check
				// below and return null for an out-of-range grade.
				Debug.Assert(Utility.IsValidArrayIndex(grade, this.datas.Count));
				if (!Utility.IsValidArrayIndex(grade, this.datas.Count))
					return null;

				return this.datas.ElementAt(grade);
			}

			internal void Sort()
			{
				// LINQ OrderBy is a stable sort, so rows with equal codes keep their load order;
				// ToList materializes the result before it replaces the old list.
				IOrderedEnumerable<DataAchievement> sortData = this.datas.OrderBy(data => data.generalTypeCode);
				this.datas = sortData.ToList();
			}
		}
		#endregion


		/// <summary>
		/// Keyed by generalTypeCode. SetupDatas uses Add, so a repeated code throws
		/// ArgumentException and stops the load.
		/// </summary>
		private Dictionary<int, DataAchievement> datas = new Dictionary<int, DataAchievement>();			// <generalTypeCode, DataAchievement>
		/// <summary>
		/// Groups are stored in the order their key first appears during loading, and that order is
		/// the group index used by GetGroupType.
		/// </summary>
		private List<Group> datasByGroup = new List<Group>();				// 그룹별 단계의 테이블 데이타 목록 (Sort())
		private long version = 0L;											// 데이타 버전


		public AchievementTable(long version)
		{
			this.version = version;
		}

		/// <summary>
		/// True only if at least one row was loaded with this exact key, because groups are created
		/// only when a row is added to them.
		/// </summary>
		public bool Exist(eAchievementType type, eAchievementGroupHigh groupHigh, eAchievementGroupMid groupMid, int groupLow)
		{
			Group group = this.GetGroup(type, groupHigh, groupMid, groupLow);
			return ((group != null) ? true : false);
		}

		/// <summary>
		/// 업적 데이터
		/// </summary>
		public DataAchievement Get(int generalTypeCode)
		{
			DataAchievement info;
			return (this.datas.TryGetValue(generalTypeCode, out info)) ? info : null;
		}
		
		/// <summary>
		/// 업적 데이터 (조합으로 검색)
		/// </summary>
		public DataAchievement Get(eAchievementType type, eAchievementGroupHigh groupHigh, eAchievementGroupMid groupMid
															, int groupLow, int grade)
		{
			Group group = this.GetGroup(type, groupHigh, groupMid, groupLow);
			// An unknown key or an out-of-range grade both return null.
			return (group != null) ? group.GetByGrade(grade) : null;
		}

		/// <summary>
		/// 업적 데이터 그룹별 검색
		/// </summary>
		public DataAchievement[] GetByGroup(eAchievementType type, eAchievementGroupHigh groupHigh, eAchievementGroupMid groupMid, int groupLow)
		{
			Group group = this.GetGroup(type, groupHigh, groupMid, groupLow);
			return (group != null) ? group.Datas : null;
		}
		/// <summary>
		/// 업적 데이터 그룹 첫방 단계 검색
		/// </summary>
		public DataAchievement GetFirstGradeDataByGroup(eAchievementType type, eAchievementGroupHigh groupHigh, eAchievementGroupMid groupMid, int groupLow)
		{
			// Grade 0 is the row with the smallest general type code in the group.
			int count = this.GetCountByGroup(type, groupHigh, groupMid, groupLow);
			if (count <= 0)
				return null;

			return this.Get(type, groupHigh, groupMid, groupLow, 0);
		}

		/// <summary>
		/// 업적 데이터 그룹 마지막 단계 검색
		/// </summary>
		public DataAchievement GetLastGradeDataByGroup(eAchievementType type, eAchievementGroupHigh groupHigh, eAchievementGroupMid groupMid, int groupLow)
		{
			int count = this.GetCountByGroup(type, groupHigh, groupMid, groupLow);
			if (count <= 0)
				return null;

			// The last grade is the row with the largest general type code; its index comes from
			// Utility.IndexInt.Last(count).
			return this.Get(type, groupHigh, groupMid, groupLow, Utility.IndexInt.Last(count));
		}

		/// <summary>
		/// 업적 데이터 그룹 단계 카운트
		/// </summary>
		public int GetCountByGroup(eAchievementType type, eAchievementGroupHigh groupHigh, eAchievementGroupMid groupMid, int groupLow)
		{
			Group group = this.GetGroup(type, groupHigh, groupMid, groupLow);
			return (group != null) ? group.DatasCount : 0;
		}

		/// <summary>
		/// 인덱스로 부터 업적 타입별 분류
		/// </summary>
		public bool GetGroupType(int groupIndex, out eAchievementType type, out eAchievementGroupHigh groupHigh
																	, out eAchievementGroupMid groupMid, out int groupLow)
		{
			// The outputs are zeroed first so they are still assigned when the method returns
			// false, as C# requires for out parameters.
			type = 0;
			groupHigh = 0;
			groupMid = 0;
			groupLow = 0;

			if (!Utility.IsValidArrayIndex(groupIndex, this.datasByGroup.Count))
				return false;

			Group group = this.datasByGroup[groupIndex];
			Debug.Assert(group != null);
			if (group == null)
				return false;

			type = group.type;
			groupHigh = group.high;
			groupMid = group.mid;
			groupLow = group.low;

			return true;
		}

		public int GroupCount { get { return this.datasByGroup.Count; } }

		public override bool IsSameVersion(long version)
		{
			return (this.version == version);
		}

		protected override void SetupDatas()
		{
			IList<DataAchievement> dataList = this.configurationDao.gameDatascriptDao.GetDataAchievements();
			foreach (DataAchievement data in dataList)
			{
				this.datas.Add(data.generalTypeCode, data);

				// achievementType is a string matched case-sensitively against eAchievementType
				// names; a name that does not match makes Enum.Parse throw and aborts loading.
				eAchievementType type = (eAchievementType)Enum.Parse(typeof(eAchievementType), data.achievementType);
				// missionType, subMissionType and clearType are cast into the high, mid and low
				// parts of the group key.
				Group group = this.GetFilledGroup(type, (eAchievementGroupHigh)data.missionType, (eAchievementGroupMid)data.subMissionType, data.clearType);
				Debug.Assert(group != null);
				group.Add(data);
			}

			// Sorting runs only after every row is loaded, so grades follow code order rather than
			// load order.
			foreach (Group group in this.datasByGroup)
				group.Sort();
		}

		private Group GetGroup(eAchievementType type, eAchievementGroupHigh groupHigh, eAchievementGroupMid groupMid, int groupLow)
		{
			return this.datasByGroup.FirstOrDefault(target => (target.type == type) && (target.high == groupHigh)
															&& (target.mid == groupMid)
															&& (target.low == groupLow));
		}

		/// <summary>
		/// Creates the group on first use and appends it, which fixes its position as its group
		/// index.
		/// </summary>
		private Group GetFilledGroup(eAchievementType type, eAchievementGroupHigh groupHigh, eAchievementGroupMid groupMid, int groupLow)
		{
			Group group = this.GetGroup(type, groupHigh, groupMid, groupLow);
			if (group == null)
			{
				group = new Group(type, groupHigh, groupMid, groupLow);
				this.datasByGroup.Add(group);
			}

			return group;
		}
	}
}
