/// 서버의 종류에 존재하는 모든 설정 데이터를 저장합니다.
/// 
/// 

using PelveBex.EvilOfDarkness.Database;
using PelveBex.EvilOfDarkness.Database.Configuration;
using PelveBex.EvilOfDarkness.Server.Configuration.ServiceData;

namespace PelveBex.EvilOfDarkness.Server.Configuration
{
    public sealed class ServerConfigurations
    {
        /// <summary>
        /// Internal fields read directly by other code in this assembly; each is null before
        /// Initialize and after Clear.
        /// </summary>
        internal ChattingServerTable chattingServerTable;
        internal GameDatabaseTable gameDatabaseTable;
        internal GameServerTable gameServerTable;
        internal PartyServerTable partyServerTable;

        internal OccupationWarServerTable occupationWarServerTable;
        internal OccupationWarSeasonTable occupationWarSeasonTable;

        internal RankingServerTable rankingServerTable;

        /// <summary>
        /// Releases the tables: each one's rows are cleared where it has a Clear call and its field
        /// is set to null, so Initialize must run again before these fields are used.
        /// </summary>
        internal void Clear()
        {
            if (this.chattingServerTable != null)
            {
                this.chattingServerTable.Clear();
                this.chattingServerTable = null;
            }

            if (this.gameDatabaseTable != null)
            {
                this.gameDatabaseTable.Clear();
                this.gameDatabaseTable = null;
            }

            // The game server table is only dropped here; its Clear is not called.
            if (this.gameServerTable != null)
                this.gameServerTable = null;

            if (this.partyServerTable != null)
            {
                this.partyServerTable.Clear();
                this.partyServerTable = null;
            }

            if (this.occupationWarServerTable != null)
            {
                this.occupationWarServerTable.Clear();
                this.occupationWarServerTable = null;
            }

            if (this.occupationWarSeasonTable != null)
            {
                this.occupationWarSeasonTable.Clear();
                this.occupationWarSeasonTable = null;
            }

            if (this.rankingServerTable != null)
            {
                this.rankingServerTable.Clear();
                this.rankingServerTable = null;
            }
        }

        /// <summary>
        /// Builds a new table for each service from one shared DAO. Each constructor loads its rows
        /// at once through SetupDatas, so this reads the configuration store for each table, in
        /// this order.
        /// </summary>
        internal void Initialize()
        {
            // Every table gets this same Configuration DAO from the DaoManager singleton.
            var dao = DaoManager.Instance.Configuration;

            this.chattingServerTable = new ChattingServerTable(dao);
            this.gameDatabaseTable = new GameDatabaseTable(dao);
            this.gameServerTable = new GameServerTable(dao);
            this.partyServerTable = new PartyServerTable(dao);

            this.occupationWarServerTable = new OccupationWarServerTable(dao);
            this.occupationWarSeasonTable = new OccupationWarSeasonTable(dao);

            this.rankingServerTable = new RankingServerTable(dao);
        }
    }
}
