/*
 * Loads servant rows into two in-memory lookups over the same row objects: one keyed by general
 * type code and one keyed by piece type code, so a servant can be found from either code. Single
 * lookups return null when a code is absent. The grade query scans every loaded row and parses
 * each row's grade text on each call.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;

namespace PelveBex.EvilOfDarkness.Server.Configuration
{
    public sealed class ServantTable : GameDatascriptTable
    {
        private Dictionary<int, Database.Configuration.DataServant> datas
            = new Dictionary<int, Database.Configuration.DataServant>();

        private Dictionary<int, Database.Configuration.DataServant> datasByPiece
            = new Dictionary<int, Database.Configuration.DataServant>();

        /// <summary>
        /// Set once by the constructor; IsSameVersion reports only exact equality with it.
        /// </summary>
        private long version = 0;

        public ServantTable(long version)
        {
            this.version = version;
        }

        public Database.Configuration.DataServant Get(int servantCode)
        {
            Database.Configuration.DataServant result;
            return datas.TryGetValue(servantCode, out result) ? result : null;
        }

        public Database.Configuration.DataServant GetByPiece(int pieceCode)
        {
            Database.Configuration.DataServant result;
            return datasByPiece.TryGetValue(pieceCode, out result) ? result : null;
        }

        public Database.Configuration.DataServant[] GetByGrade(TableEnum.eSummonGrade grade)
        {
            // With no rows loaded this returns null rather than an empty array; with rows loaded
            // but none matching, it returns an empty array.
            if (datas.Count <= 0)
            {
                return null;
            }

            // summonGrade is parsed case-sensitively, so text that names no eSummonGrade member
            // makes Enum.Parse throw and ends the whole query. A row with text exactly matching a
            // member name, and equal to grade, is included.
            return datas.Values.Where(target => grade == (TableEnum.eSummonGrade)System.Enum.Parse(typeof(TableEnum.eSummonGrade), target.summonGrade)).ToArray();
        }

        public override bool IsSameVersion(long version)
        {
            return this.version == version;
        }

        protected override void SetupDatas()
        {
            IList<Database.Configuration.DataServant> dataServants = configurationDao.gameDatascriptDao.GetDataServants();
            foreach (Database.Configuration.DataServant data in dataServants)
            {
                Debug.Assert(data != null);
                // Release builds skip a null row here; Debug.Assert only stops debug builds.
                if (data == null)
                {
                    continue;
                }

                // Both Add calls throw on a repeated key, so general and piece codes must each be
                // unique across rows. If the second Add throws, the row is already in datas but
                // not in datasByPiece.
                datas.Add(data.generalTypeCode, data);
                datasByPiece.Add(data.pieceTypeCode, data);
            }
        }
    }
}
