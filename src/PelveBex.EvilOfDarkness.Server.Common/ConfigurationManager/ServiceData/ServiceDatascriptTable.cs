/*
 * Base for the service tables: the constructor stores the DAO and at once runs the subclass's
 * SetupDatas.
 */
using PelveBex.EvilOfDarkness.Database.Configuration;

namespace PelveBex.EvilOfDarkness.Server.Configuration.ServiceData
{
    public abstract class ServiceDatascriptTable
    {
        protected readonly ConfigurationDao configurationDao;

        //-------------------------------------------------------------------
        /// <summary>
        /// 정리를 할때 해당 서비스가 포함되어있는 Server들을 검사하여 Datascript 정보를 비웁니다.
        /// </summary>
        public abstract void Clear();

        //-------------------------------------------------------------------
        protected ServiceDatascriptTable(ConfigurationDao configurationDao)
        {
            this.configurationDao = configurationDao;
            // Runs before the subclass constructor body but after its field initializers, so the
            // subclass dictionaries already exist here; configurationDao has to be set first
            // because SetupDatas reads it.
            SetupDatas();
        }

        //-------------------------------------------------------------------
        protected abstract void SetupDatas();
    }
}
