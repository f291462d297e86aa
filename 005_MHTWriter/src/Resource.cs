namespace MHTWriter
{
    /// <summary>
    /// The MHT writer's resources.
    /// </summary>
    internal static class Resource
    {
        internal const string LoggerName = "MHTWriter";
    }
}
