/*
 * Groups craft material rows by material group id, so a group can be read as an array of materials
 * together with its summed item count. SetupDatas creates a CraftMaterial the first time a group
 * id appears and adds each row to it. CraftMaterial keys its rows by material item id and keeps a
 * running total of materialItemCount.
 */
using PelveBex.EvilOfDarkness.Database.Configuration;
using System.Collections.Generic;
using System.Linq;

namespace PelveBex.EvilOfDarkness.Server.Configuration {
	public sealed class CraftMaterialTable : GameDatascriptTable {
		Dictionary<int, CraftMaterial> datas = new Dictionary<int, CraftMaterial>();
		long version = 0L;

		public CraftMaterialTable(long version) {
			this.version = version;
		}

		/// <summary>
		/// Returns null both for an unknown group and for a group with no rows.
		/// </summary>
		public DataCraftMaterial[] Get(int craftMaterialGroupId) {
			CraftMaterial target = null;
			datas.TryGetValue(craftMaterialGroupId, out target);
			return target == null
				? null
				: target.Get();
		}

		public int TotalMaterialCount(int craftMaterialGroupId) {
			CraftMaterial target = null;
			datas.TryGetValue(craftMaterialGroupId, out target);
			return target == null
				? 0
				: target.TotalMaterialCount;
		}

		public override bool IsSameVersion(long version) {
			return this.version == version;
		}

		protected override void SetupDatas() {
			var craftMaterials = configurationDao.gameDatascriptDao.GetDataCraftMaterials();
			foreach (var data in craftMaterials) {
				// Creates the bucket the first time a group id appears, so the next line can
				// always index it.
				if (!datas.ContainsKey(data.craftMaterialGroupId)) datas.Add(data.craftMaterialGroupId, new CraftMaterial());
				datas[data.craftMaterialGroupId].Add(data);
			}
		}


	}


	public sealed class CraftMaterial {
		Dictionary<int, DataCraftMaterial> datas = new Dictionary<int, DataCraftMaterial>();
		int totalMaterialCount = 0;

		public CraftMaterial() { }

		public void Add(DataCraftMaterial databaseData) {
			// Two rows with the same materialItemId in one group make Dictionary.Add throw before
			// the count is added.
			datas.Add(databaseData.materialItemId, databaseData);
			// Running sum: rows with counts 3 and 2 give a total of 5.
			totalMaterialCount += databaseData.materialItemCount;
		}

		public DataCraftMaterial[] Get() {
			return datas.Count > 0 ? datas.Values.ToArray() : null;
		}

		public int TotalMaterialCount { get { return totalMaterialCount; } }
	}
}
