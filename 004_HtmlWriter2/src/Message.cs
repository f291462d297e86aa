using System;
using log4net;

namespace HtmlWriter2
{
    /// <summary>
    /// The HTML writer's logger and the folder that takes files whose path is too long.
    /// </summary>
    internal static class Message
    {
        internal static readonly ILog ObjLogger = LogManager.GetLogger("HtmlWriter2");
        internal static string IssueFileFolderName = "BRASATRO";
        internal static string IssueFilePath = null;
    }
}
