/*
 * Wraps one named log4net logger and writes error entries prefixed "Class->Method :: ". One
 * overload passes the exception to log4net as its own argument, and the other appends a plain
 * message text to the prefix.
 */
using System;
using log4net;

namespace Logger
{
    /// <summary>
    /// Writes errors of one class to the log.
    /// </summary>
    public class ExceptionLogger
    {
        private readonly ILog m_objLogger;

        public ExceptionLogger(string p_strLoggerName)
        {
            m_objLogger = LogManager.GetLogger(p_strLoggerName);
        }

        public void LogError(string p_strClassName, string p_strMethodName, Exception p_objException)
        {
            m_objLogger.Error(p_strClassName + "->" + p_strMethodName + " :: ", p_objException);
        }

        public void LogError(string p_strClassName, string p_strMethodName, string p_strMessage)
        {
            m_objLogger.Error(p_strClassName + "->" + p_strMethodName + " :: " + p_strMessage);
        }
    }
}
