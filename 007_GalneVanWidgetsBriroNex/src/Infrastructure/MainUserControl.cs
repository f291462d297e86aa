using System;
using log4net;

namespace GalneVan.Widgets.BriroNex
{
    /// <summary>
    /// The widget library's log: every class reports its errors and notes here, to log4net.
    /// </summary>
    public static class MainUserControl
    {
        private static readonly ILog m_objLog = LogManager.GetLogger(typeof(MainUserControl));

        public static void LogError(string p_className, string p_methodName, Exception p_ex)
        {
            m_objLog.Error(p_className + "." + p_methodName, p_ex);
        }

        public static void LogInfo(string p_className, string p_methodName, string p_message)
        {
            m_objLog.Info(p_className + "." + p_methodName + ": " + p_message);
        }
    }
}
