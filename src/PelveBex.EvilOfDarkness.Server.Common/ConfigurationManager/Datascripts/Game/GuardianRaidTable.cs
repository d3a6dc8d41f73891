/*
 * Loads guardian raid rows into a dictionary keyed by general type code and returns one by code,
 * or null when the code is absent. IsSameVersion compares against the version given at
 * construction.
 */
using System.Collections.Generic;
using PelveBex.EvilOfDarkness.Database.Configuration;

namespace PelveBex.EvilOfDarkness.Server.Configuration {
	public sealed class GuardianRaidTable : GameDatascriptTable {

		Dictionary<int, DataGuardianRaid> datas = new Dictionary<int, DataGuardianRaid>();
		long version = 0L;

		public GuardianRaidTable(long version) {
			this.version = version;
		}

		public DataGuardianRaid Get(int generalTypeCode) {
			DataGuardianRaid target = null;
			datas.TryGetValue(generalTypeCode, out target);
			return target;
		}

		public override bool IsSameVersion(long version) {
			return this.version == version;
		}

		protected override void SetupDatas() {
			var datas = configurationDao.gameDatascriptDao.GetDataGuardianRaids();
			foreach(var data in datas) {
				// A repeated generalTypeCode makes Dictionary.Add throw, which stops the load.
				this.datas.Add(data.generalTypeCode, data);
			}
		}
	}
}
