/*
 * Provides one static log4net logger, created once by the static constructor, for use elsewhere in
 * the assembly.
 */
using log4net;

namespace TORTEZA.VcardWriter
{
    class MessageClass
    {
       internal static ILog m_ObjLogger;
       static MessageClass() { m_ObjLogger = LogManager.GetLogger(""); }
    }
}
