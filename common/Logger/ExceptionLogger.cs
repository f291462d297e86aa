using System;
using log4net;

namespace Logger
{
    /// <summary>
    /// A log for one class: errors go to log4net under the class's name.
    /// </summary>
    public class ExceptionLogger
    {
        private readonly ILog m_objLog;

        public ExceptionLogger(string p_className)
        {
            m_objLog = LogManager.GetLogger(p_className);
        }

        public void LogError(string p_className, string p_methodName, Exception p_ex)
        {
            m_objLog.Error(p_className + "." + p_methodName, p_ex);
        }

        public void LogError(string p_className, string p_methodName, string p_message)
        {
            m_objLog.Error(p_className + "." + p_methodName + ": " + p_message);
        }
    }
}
