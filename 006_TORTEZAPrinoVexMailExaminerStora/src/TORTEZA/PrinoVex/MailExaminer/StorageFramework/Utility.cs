/*
 * Declares the shared enumerations the storage layer uses to pick databases and tables and to
 * build queries. Enum values are implicit and positional. Inserting or reordering a member shifts
 * the numeric value of every member after it.
 */
using System;

namespace TORTEZA.PrinoVex.MailExaminer.StorageFramework
{
    public enum DatabaseType
    {
        CaseWise,
        Global,
        ReaderWise,
        Duplicate,
        Review,
        Document,
        SmartReview,
        Export,
        ExportJobWise
    }

    /// <summary>
    /// Several uppercase members, such as TBL_USERS, TBL_ROLES, V_USERS, V_CASE_REVIEWER and
    /// V_REVIEWER_ARTIFACT, match the TABLE_NAME or VIEW_NAME constants letter for letter. So
    /// ToString() on those members gives the same text.
    /// </summary>
    public enum TableType
    {
        Attachment,
        Case,
        Duplicate_MD5,
        EvidenceList,
        Keyword,
        Log,
        MD5,
        ReaderArchive,
        SearchFilters,
        SearchIndexArchive,
        SearchTable,
        SourceFiles,
        Temp,
        UIBusinessStore,
        Folder,
        MailBox,
        Mail,
        Appointment,
        MD5AppointmentHeader,
        Duplicate_MD5_Appointment,
        Tag,
        Tag_offlineTrans,
        Custodian,
        User,
        UserPermission,
        UserAction,
        IPDetails,
        DocumentFolder,
        DocumentFile,
        UserSession,
        TBL_USERS,
        TBL_ROLES,
        TBL_SESSION_MASTER,
        TBL_CASE,
        TBL_ARTIFACT,
        TBL_ARTIFACT_DATA,
        TBL_REVIEW_TECHNICIAN,
        TBL_TAG_PATH,
        TBL_TAG_ARTIFACT,
        TBL_KEYWORD,
        TBL_KEYWORD_ARTIFACT,
        TBL_CHAT,
        TBL_CASE_REVIEWER,
        V_USERS,
        V_CASE_REVIEWER,
        V_REVIEWER_ARTIFACT,
        TBL_EXPORT_JOBS,
        TBL_EXPORT_REPORT,
        SMS,
        CONTACT,
        CALL,
        CHAT,
        RecordInfoProperty,
        CONVERSATION,
        TBL_EXPORT_SETTINGS,
        Version,
        TBL_SERVER_LOGS,
        TBL_SERVER,
        TBL_SERVER_DEVICE,
        TBL_PARENTFILE,
        TBL_OCR,
        TBL_ENTITY_ANALYZER,
        TBL_SERVER_DETAILS,
        SCHEDULER_ENTRY,
        SCHEDULER_RECORD
    }
    /// <summary>
    /// The member names are lowercase, so ToString() yields "asc" or "desc" directly.
    /// </summary>
    public enum SortOrder
    {
        asc,
        desc
    }

    public enum FilterType
    {
        STRING,
        DATETIME,
        DOUBLE,
        BOOLEAN
    }

    public enum Like_Placeholder
    {
        NONE,
        START,
        END,
        BOTH
    }

    /// <summary>
    /// Logical_Operator and Conjunction have the same two members, but they are distinct types, and
    /// a value of one cannot be passed where the other is expected.
    /// </summary>
    public enum Logical_Operator
    {
        AND,
        OR
    };

    /// <summary>
    /// The Description strings are "1" and "0" because SQLite has no native boolean type and stores
    /// booleans as integers.
    /// </summary>
    public enum SQLite_Bool_Status
    {
        [System.ComponentModel.Description("1")]
        True,
        [System.ComponentModel.Description("0")]
        False
    }

    public enum Conjunction
    {
        AND,
        OR
    };

    /// <summary>
    /// Each Description holds the SQL operator text for its member. IN and NOT_IN are padded with
    /// spaces, so they need no extra spacing when joined to their operands.
    /// </summary>
    public enum Operator
    {
        [System.ComponentModel.Description("=")]
        EQUALTO,
        [System.ComponentModel.Description("LIKE")]
        LIKE,
        [System.ComponentModel.Description(">")]
        GREATERTHAN,
        [System.ComponentModel.Description("<")]
        LESSTHAN,
        [System.ComponentModel.Description("<>")]
        NOTEQUALTO,
        [System.ComponentModel.Description(">=")]
        GREATERTHANEQUALTO,
        [System.ComponentModel.Description("<=")]
        LESSTHANEQUALTO,
        [System.ComponentModel.Description(" IN ")]
        IN, 
        [System.ComponentModel.Description(" NOT IN ")]
        NOT_IN
    }
}
