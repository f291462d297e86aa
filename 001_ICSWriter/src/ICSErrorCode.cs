namespace ICSWriter
{
    /// <summary>
    /// The failures an ICS writer reports through ICSWriterException.
    /// </summary>
    enum ICSErrorCode
    {
        PathNull,
        ObjectNull,
        FileNotSaved
    }
}
