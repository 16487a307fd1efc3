/*
 * Provides the updater's single log4net logger, configured once from the application config.
 */
using log4net;
using log4net.Config;

namespace GalvaTix.DalveVel.SoftUpdate.Logging
{
    /// <summary>
    /// 更新程序日志，log4net配置取自app.config的log4net节
    /// </summary>
    public static class LogFactory
    {
        //更新日志
        private static ILog UpdateLogger;

        static LogFactory()
        {
            // The static constructor runs once, on first use, so configuration is done before any
            // GetUpdateLogger call returns.
            XmlConfigurator.Configure();
            UpdateLogger = LogManager.GetLogger("UpdateLogger");
        }

        /// <summary>
        /// Get UpdateLogger
        /// </summary>
        /// <returns></returns>
        public static ILog GetUpdateLogger()
        {
            return UpdateLogger;
        }
    }
}
