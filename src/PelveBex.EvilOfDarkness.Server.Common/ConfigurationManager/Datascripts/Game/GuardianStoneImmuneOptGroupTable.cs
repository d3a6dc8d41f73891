/*
 * Loads guardian stone immune option group rows into a dictionary keyed by immuneOptionGroup, and
 * returns the row for a group or null when none is loaded.
 */
using System.Diagnostics;
using System.Collections.Generic;
using PelveBex.EvilOfDarkness.Database.Configuration;



namespace PelveBex.EvilOfDarkness.Server.Configuration
{
	public sealed class GuardianStoneImmuneOptGroupTable : GameDatascriptTable
	{
		Dictionary<long, DataGuardianStoneImmuneOptGroup> datas = new Dictionary<long, DataGuardianStoneImmuneOptGroup>();
		long version = 0;


		public GuardianStoneImmuneOptGroupTable(long version)
		{
			this.version = version;
		}


		public DataGuardianStoneImmuneOptGroup Get(long immuneOptionGroup)
		{
			DataGuardianStoneImmuneOptGroup dataGuardianStoneImmuneOptGroup;
			return datas.TryGetValue(immuneOptionGroup, out dataGuardianStoneImmuneOptGroup) ? dataGuardianStoneImmuneOptGroup : null;
		}


		public override bool IsSameVersion(long version)
		{
			return this.version == version;
		}


		protected override void SetupDatas()
		{
			IList<DataGuardianStoneImmuneOptGroup> list = configurationDao.gameDatascriptDao.GetDataGuardianStoneImmuneOptGroups();

			foreach (DataGuardianStoneImmuneOptGroup each in list)
			{
				Debug.Assert(each != null);
				// Null rows trip the assert in debug builds and are otherwise skipped, so they
				// never reach the dictionary.
				if (each == null) continue;

				// A repeated immuneOptionGroup makes Add throw.
				datas.Add(each.immuneOptionGroup, each);
			}
				
		}
	}
}
