/*
 * Groups guardian-stone requirement rows by alchemy stone group id, with each group keyed by stone
 * type code. SetupDatas reads the rows, creates a Group the first time an id appears, and adds
 * each row to it. A missing DAO or row list leaves the table empty. A Group answers lookups by
 * stone code, an existence check, and an array of its rows.
 */
using System.Collections.Generic;
using System.Linq;
using PelveBex.EvilOfDarkness.Database.Configuration;

namespace PelveBex.EvilOfDarkness.Server.Configuration {
	public sealed class NeedsGuardianStoneGroupTable : GameDatascriptTable {
		public override bool IsSameVersion(long version) {
			return this.version == version;
		}

		Dictionary<int, Group> datas = new Dictionary<int, Group>();
		long version = 0L;

		public NeedsGuardianStoneGroupTable(long version) {
			this.version = version;
		}

		protected override void SetupDatas() {
			System.Diagnostics.Debug.Assert(configurationDao != null);
			if (configurationDao == null) return;
			var outter = configurationDao.gameDatascriptDao.NeedsGuardianStoneGroupTable;
			if (outter == null) return;
			foreach(var inner in outter) {
				System.Diagnostics.Debug.Assert(inner != null);
				if (inner == null) continue;
				var group = GetGroup(inner.alchemyGStoneGroupId);
				if(group == null) {
					// The group is created and registered before the row is added, so the first
					// row for each id lands in it.
					group = new Group(inner.alchemyGStoneGroupId);
					AddGroup(group);
				}
				group.Add(inner);
			}
		}

		void AddGroup(Group group) {
			if (group == null) return;
			datas.Add(group.groupCode, group);
		}
		Group GetGroup(int groupCode) {
			Group target;
			return datas.TryGetValue(groupCode, out target)
				? target
				: null;
		}

		internal sealed class Group {
			internal readonly int groupCode = 0;
			Dictionary<int, DataNeedsGStoneGroup> datas = new Dictionary<int, DataNeedsGStoneGroup>();

			internal Group(int groupCode) {
				this.groupCode = groupCode;
			}
			internal void Add(DataNeedsGStoneGroup data) {
				if (data == null) return;
				// A repeated gStoneTypeCode within one group makes Dictionary.Add throw.
				datas.Add(data.gStoneTypeCode, data);
			}
			internal DataNeedsGStoneGroup Get(int guardianStoneCode) {
				DataNeedsGStoneGroup target;
				return datas.TryGetValue(guardianStoneCode, out target)
					? target
					: null;
			}
			internal bool Exist(int guardianStoneCode) {
				var target = Get(guardianStoneCode);
				// True only when Get finds a row for the code.
				return target != null ? true : false;
			}
			internal DataNeedsGStoneGroup[] Datas {
				get {
					// Returns null rather than an empty array when the group has no rows.
					return datas.Count > 0
					? datas.Values.ToArray()
					: null;
				}
			}
		}
	}
}
