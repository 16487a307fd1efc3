/*
 * Holds one static log4net logger for each concern (communication, reconnection, system,
 * exception, reminder, debug, HTTP and product communication) and hands them out through static
 * getters. Each logger is looked up by name once, when the class is first used, so every getter
 * call returns the same instance. What each logger writes, and where, comes from the log4net
 * configuration entries with those names.
 */
using log4net;

namespace GalvaTix.DalveVel.Infrastructure.Log
{
    public class LogHelper
    {
        #region Properties

        //交易行情通讯日志对象
        private static ILog CommunicationLogger = LogManager.GetLogger("Communication");
        /// <summary>
        /// log4net resolves each logger by the string passed to GetLogger, not by the field name,
        /// so a renamed configuration entry needs the string changed here.
        /// </summary>
        private static ILog ReconnectionLogger = LogManager.GetLogger("Reconnection");

        //系统日志
        private static ILog SystemLogger = LogManager.GetLogger("SystemLogger");

        //异常相关的日志
        private static ILog ExceptionLogger = LogManager.GetLogger("ExceptionLogger");

        //提示消息日志
        private static ILog RemindLogger = LogManager.GetLogger("RemindLogger");

        //调试日志
        private static ILog DebugLogger = LogManager.GetLogger("DebugLogger");

        private static ILog HttpLogger = LogManager.GetLogger("HttpLogger");

        /// <summary>
        /// This logger is looked up as "OilCommunicationLogger", so the configuration must use that
        /// name even though the field and getter say Prod.
        /// </summary>
        private static ILog ProdCommunicationLogger = LogManager.GetLogger("OilCommunicationLogger");
        #endregion region

        #region Public Method

        /// <summary>
        /// Get HttpLogger;
        /// </summary>
        /// <returns></returns>
        public static ILog GetHttpLogger()
        {
            return HttpLogger;
        }

        /// <summary>
        /// Get CommunicationLogger
        /// </summary>
        /// <returns></returns>
        public static ILog GetCommunicationLogger()
        {
            return CommunicationLogger;
        }

        public static ILog GetReconnectionLogger()
        {
            return ReconnectionLogger;
        }

        /// <summary>
        /// Get ProdCommunicationLogger
        /// </summary>
        /// <returns></returns>
        public static ILog GetProdCommunicationLogger()
        {
            return ProdCommunicationLogger;
        }

        /// <summary>
        /// Get SystemLogger
        /// </summary>
        /// <returns></returns>
        public static ILog GetSystemLogger()
        {
            return SystemLogger;
        }

        /// <summary>
        /// Get ExceptionLogger
        /// </summary>
        /// <returns></returns>
        public static ILog GetExceptionLogger()
        {
            return ExceptionLogger;
        }

        /// <summary>
        /// Get RemindLogger
        /// </summary>
        /// <returns></returns>
        public static ILog GetRemindLogger()
        {
            return RemindLogger;
        }

        public static ILog GetDebugLogger()
        {
            return DebugLogger;
        }
        #endregion
    }
}
