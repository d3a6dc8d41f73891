/*
 * Checks that Initialize loads the stage tables and registers one updater per table class, then
 * that an updater reloads its table only when it is given a different version.
 */
using System.Linq;
using Xunit;

namespace PelveBex.EvilOfDarkness.Server.Configuration.Tests
{
	public class GameDatascriptManagerTests
	{
		[Fact]
		public void InitializeLoadsTheTablesAndUpdatersSwapThemByVersion()
		{
			TestDatabase.Create();
			TestDatabase.Insert("DataWestAreaStage", new { generalTypeCode = 101, actNumber = 1, stageNumberInAct = 1 });
			// "CharacterClass_All" is expected to make this reward apply to Archon.
			TestDatabase.Insert("DataWestAreaStageReward", new { stageGeneralCode = 101, requiredClass = "CharacterClass_All", rewardGeneralCode = 1 });
			var manager = GameDatascriptManager.Instance;

			manager.Initialize();

			Assert.Equal(new[] { "WestAreaStageRewardTable", "WestAreaStageTable" }, manager.GetAllUpdaterKeys.OrderBy(key => key));
			Assert.NotNull(manager.GetTable<WestAreaStageTable>().Get(101));
			Assert.Single(manager.GetTable<WestAreaStageRewardTable>().Get(101, eCharacterClass.Archon));
			Assert.Null(manager.GetUpdater("Unknown"));

			// This row is inserted after Initialize, so it appears only once the table is
			// reloaded.
			TestDatabase.Insert("DataWestAreaStage", new { generalTypeCode = 102, actNumber = 1, stageNumberInAct = 2 });
			var updater = manager.GetUpdater("WestAreaStageTable");
			var loaded = manager.GetTable<WestAreaStageTable>();
			// AbstractUpdate.Update skips the reload when the current table reports the same
			// version, so the same instance is expected to remain after version 0.
			updater.Update(0);
			Assert.Same(loaded, manager.GetTable<WestAreaStageTable>());
			// A different version makes Update call NewVersionData, which picks up row 102.
			updater.Update(1);
			Assert.True(manager.GetTable<WestAreaStageTable>().IsSameVersion(1));
			Assert.NotNull(manager.GetTable<WestAreaStageTable>().Get(102));
		}
	}
}
