/*
 * Packs a database id and a server number into one ushort game server id, splits it back, and
 * offers game server lookups on that id. SetupDatas loads no rows into the id dictionary, while
 * Datas queries the DAO each time it is read.
 */
using System.Linq;
using System.Collections.Generic;

using PelveBex.EvilOfDarkness.Database.Configuration;

namespace PelveBex.EvilOfDarkness.Server.Configuration.ServiceData
{
    public sealed class GameServerTable : ServiceDatascriptTable
    {
        public static ushort ToServerID(byte databaseId, byte serverNumber)
        {
            // The database id goes in the high byte and the server number in the low byte:
            // databaseId 3 and serverNumber 5 give 0x0305, which is 773.
            return (ushort)((databaseId << 8) | (serverNumber));
        }

        public static void ToSeperate(ushort serverId, out byte databaseId, out byte serverNumber)
        {
            databaseId = 0;
            serverNumber = 0;

            databaseId = (byte)(serverId >> 8);
            // The shift works on an int, so shifting left and then right leaves serverId
            // unchanged, and the byte cast keeps only the low byte: 773 gives databaseId 3 and
            // serverNumber 5.
            serverNumber = (byte)((serverId << (8)) >> 8);
        }


        Dictionary<ushort, TableGameServer> datas = new Dictionary<ushort, TableGameServer>();

        public GameServerTable(ConfigurationDao configurationDao)
            : base(configurationDao)
        { }

        public override void Clear()
        {
            if (this.datas != null)
                this.datas.Clear();
        }

        public TableGameServer Get(ushort serverId)
        {
            TableGameServer data;
            return this.datas.TryGetValue(serverId, out data) ? data : null;
        }

        public TableGameServer Get(byte databaseId, byte serverNumber)
        {
            ushort serverId = ToServerID(databaseId, serverNumber);

            TableGameServer data;
            return this.datas.TryGetValue(serverId, out data) ? data : null;
        }

        public TableGameServer[] Datas
        {
            get
            {
                // Reads every row from the DAO on each access instead of using the cached
                // dictionary.
                return configurationDao.gameServerDao.Select().ToArray();
            }
        }

        /// <summary>
        /// Server Status를 처리하는 경우가 생기므로, 지금 당장은 사용할 필요가 없다.
        /// 그런데 방치하는 것도 좋지 않아서, 비워두는 것만 처리한다.
        /// </summary>
        protected override void SetupDatas()
        {
        }
    }
}
