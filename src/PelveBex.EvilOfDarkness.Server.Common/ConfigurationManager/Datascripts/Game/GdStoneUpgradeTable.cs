/*
 * Holds GdStoneUpgrade rows by general type code and picks the row whose step-difference range
 * covers a given gap. Gaps at or above the largest differenceStepMax get the row that owns that
 * maximum.
 */
using System.Collections.Generic;


namespace PelveBex.EvilOfDarkness.Server.Configuration
{
	public sealed class GdStoneUpgradeTable : GameDatascriptTable
	{
		Dictionary<long, Database.Configuration.DataGdStoneUpgrade> datas = new Dictionary<long, Database.Configuration.DataGdStoneUpgrade>();
		Database.Configuration.DataGdStoneUpgrade maxGdStoneUpgrade = null;
		long version = 0;


		public GdStoneUpgradeTable(long version)
		{
			this.version = version;
		}

		public Database.Configuration.DataGdStoneUpgrade Get(long generalTypeCode)
		{
			Database.Configuration.DataGdStoneUpgrade dataGdStoneUpgrade;
			return datas.TryGetValue(generalTypeCode, out dataGdStoneUpgrade) ? dataGdStoneUpgrade : null;
		}

		public Database.Configuration.DataGdStoneUpgrade GetDataByStepGap(int stepGap)
		{
			if (datas.Count == 0)
			{
				return null;
			}

			// Gaps at or beyond the widest range go to the top row; for example, with ranges 0–2
			// and 3–5, gap 7 returns the 3–5 row.
			if(stepGap >= maxGdStoneUpgrade.differenceStepMax)
				return maxGdStoneUpgrade;

			foreach (Database.Configuration.DataGdStoneUpgrade each in datas.Values)
			{
				// Bounds are inclusive and the first matching row in enumeration order wins; a gap
				// below every range, such as -1 in the example above, gives null.
				if (stepGap >= each.differenceStepMin && stepGap <= each.differenceStepMax)
				{
					return each;
				}
			}

				return null;

		}

		public override bool IsSameVersion(long version)
		{
			return this.version == version;
		}

		protected override void SetupDatas()
		{
			IList<Database.Configuration.DataGdStoneUpgrade> list = configurationDao.gameDatascriptDao.GetDataGDStoneUpgrades();
			foreach (Database.Configuration.DataGdStoneUpgrade each in list)
			{
				if (maxGdStoneUpgrade == null) maxGdStoneUpgrade = each;
				// Because the test is <=, a later row with an equal differenceStepMax replaces the
				// earlier one as the top row.
				if (maxGdStoneUpgrade.differenceStepMax <= each.differenceStepMax) maxGdStoneUpgrade = each;
				datas.Add(each.generalTypeCode, each);
			}
		}
	}
}
