/*
 * Declares enums for event labels, record kinds, user and export states, exclusion reasons and
 * constraint kinds. Most members carry a Description attribute that gives their display or stored
 * text. RECORD_TYPE and ConstraintType have none.
 */
namespace TORTEZA.PrinoVex.MailExaminer.StorageFramework.Table_Column
{
    /// <summary>
    /// Every Description string here is the same as its member name.
    /// </summary>
    public enum EventLabel
    {
        [System.ComponentModel.Description("BookMark")]
        BookMark,
        [System.ComponentModel.Description("Export")]
        Export,
        [System.ComponentModel.Description("General")]
        General,
        [System.ComponentModel.Description("Privilege")]
        Privilege,
        [System.ComponentModel.Description("Review")]
        Review,
        [System.ComponentModel.Description("Scan")]
        Scan,
        [System.ComponentModel.Description("Search")]
        Search,
        [System.ComponentModel.Description("Tag")]
        Tag,
        [System.ComponentModel.Description("Login")]
        Login,
        [System.ComponentModel.Description("Report")]
        Report,
        [System.ComponentModel.Description("Analytics")]
        Analytics,
        [System.ComponentModel.Description("Unprocessed")]
        Unprocessed
    }
    public enum RECORD_TYPE
    {
        ALL,
        NORMAL,
        DELETED,
        SECURRED
    }

    /// <summary>
    /// The Description for inactive ends with a trailing space, "inactive ". Any text compared
    /// against it must include that space.
    /// </summary>
    public enum userStatus
    {
        [System.ComponentModel.Description("active")]
        active,
        [System.ComponentModel.Description("inactive ")]
        inactive,        
    }

    /// <summary>
    /// Both ExportSTATUS and ExportJobStatus have a Failed member, but they are separate types
    /// whose values do not convert to each other.
    /// </summary>
    public enum ExportSTATUS
    {
        [System.ComponentModel.Description("Success")]
        Success,
        [System.ComponentModel.Description("Failed")]
        Failed,
        [System.ComponentModel.Description("Excluded")]
        Excluded
    }

    public enum ExportJobStatus
    {
        [System.ComponentModel.Description("Completed")]
        Completed,
        [System.ComponentModel.Description("Failed")]
        Failed,
        [System.ComponentModel.Description("Exporting")]
        Exporting,
        [System.ComponentModel.Description("Pending")]
        Pending,
        [System.ComponentModel.Description("Resume")]
        Resume
    }

    /// <summary>
    /// The not_supported member's Description, "Not Supported", differs from its name. ToString()
    /// and the Description give different text.
    /// </summary>
    public enum ExcludeType
    {
        [System.ComponentModel.Description("Privilege")]
        Privilege,
        [System.ComponentModel.Description("Duplicate")]
        Duplicate,
        [System.ComponentModel.Description("Not Supported")]
        not_supported
    }

    /// <summary>
    /// ConstraintType is internal, so only code in this assembly can use it.
    /// </summary>
    internal enum ConstraintType
    {
        None,
        PrimaryKey,
        UniqueKey,
        ForeignKey
    };
}
