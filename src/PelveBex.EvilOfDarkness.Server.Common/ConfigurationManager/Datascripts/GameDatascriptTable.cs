/*
 * Base for datascript tables; constructing a table loads its data at once through the subclass's
 * SetupDatas, using the shared configuration DAO.
 */
using PelveBex.EvilOfDarkness.Database;
using PelveBex.EvilOfDarkness.Server.Configuration.Common;



namespace PelveBex.EvilOfDarkness.Server.Configuration
{
	public abstract class GameDatascriptTable : ISameVersion
	{
		protected readonly Database.Configuration.ConfigurationDao configurationDao = DaoManager.Instance.Configuration;


		protected GameDatascriptTable()
		{
			// Runs after the subclass field initializers but before the subclass constructor body.
			SetupDatas();
		}


		protected abstract void SetupDatas();
		public abstract bool IsSameVersion(long version);
	}
}
