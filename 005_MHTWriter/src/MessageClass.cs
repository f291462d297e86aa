/*
 * Holds shared default values for the MHT writer in one static class: a logger, folder and file
 * names, XML attribute names, content-id prefixes, a placeholder value and error message texts.
 * Apart from the logger, every field is a plain static string that any code in the assembly can
 * read or reassign at run time.
 */
using System.Web;
using log4net;
using System.Xml.Serialization;
using Chilkat;
using System.Windows.Forms;
using System.Drawing.Imaging;
using TORTEZA.MessagingHelper;

namespace MHTWriter
{
    #region Constant Values
    /// <summary>
    /// The fields are not readonly, except the logger, so a value assigned anywhere changes it for
    /// every later reader in the process.
    /// </summary>
    internal static class MessageClass
    {
        #region Variables

        /// <summary>
        /// Created once, on first use of the class, under the name held in Resource.LoggerName;
        /// being readonly, the logger reference cannot be replaced.
        /// </summary>
        internal static readonly ILog ObjLogger = LogManager.GetLogger(Resource.LoggerName);
        /// <summary>
        /// A bare folder name, not a path, so callers must combine it with a parent directory
        /// themselves.
        /// </summary>
        internal static string TempEmlFolderName = "PrinoVexEmlFiles";
        /// <summary>
        /// One XML file name per item kind: calendar, contact, task, journal and sticky note.
        /// </summary>
        internal static string CalendarPropertiesXmlFileName = "CalendarProperties.xml";
        internal static string ContactPropertiesXmlFileName = "ContactProperties.xml";
        internal static string TaskPropertiesXmlFileName = "TaskProperties.xml";
        internal static string JournalPropertiesXmlFileName = "JournalProperties.xml";
        internal static string StickyNotePropertiesXmlFileName = "StickyNoteProperties.xml";
        internal static string Attribute_Name = "Name";
        internal static string Attribute_DisplayName = "DisplayName";
        internal static string Attribute_ShowInPDF = "ShowInPDF";
        internal static string IssueFileFolderName = "BRASATRO";
        /// <summary>
        /// Starts as null and stays null until some code assigns it, so readers must handle the
        /// null case.
        /// </summary>
        internal static string IssueFilePath = null;
        /// <summary>
        /// Includes the leading dot, so it can be appended directly: "report" + FileExtension gives
        /// "report.mht".
        /// </summary>
        internal static string FileExtension = ".mht";

        internal static string NoName = "NoName.eml";
        /// <summary>
        /// The two prefixes differ in case and separator ("cid:" against "CID-"), so an exact
        /// string comparison treats them as different values.
        /// </summary>
        internal static string CID = "cid:";
        internal static string ChilkatCID = "CID-";
        /// <summary>
        /// Stands in wherever a value is not set.
        /// </summary>
        internal static string ValueNotSet = "NA";

        #region Error Messages
        /// <summary>
        /// Message texts only, with no error codes attached.
        /// </summary>
        internal static string ErrMsg_HtmlFormat_Is_Null = "Html format is null.";
        internal static string ErrMsg_DestinationFolderPath_Is_Null = "DestinationFolderPath is null.";
        internal static string ErrMsg_DestFileName_Is_Null = "DestinationFileName is null.";
        internal static string ErrMsg_AppointmentObj_Is_Null = "AppointmentItem object is null.";

        internal static string ErrMsg_TempStoragePath_Is_Null = "Temp storage path is null.";

        internal static string ErrMsg_ContactItemObj_Is_Null = "ContactItem object is null.";

        internal static string ErrMsg_GenericMsgClassObj_Is_Null = "Generic msg class object is null.";
        internal static string ErrMsg_UnableToSaveHtmlFormat_To_File = "Unable to save html format to file";

        internal static string ErrMsg_UnableToCreateEmlFolder = "Unable to create eml folder.";
        internal static string ErrMsg_UnableToCreateEmlFile = "Unable to create eml file.";

        internal static string ErrMsg_UnableToExportFile = "Unable to export file";
        internal static string ErrMsg_SourceFileDoesNotExists = "Source file does not exists";

        internal static string ErrMsg_CalendarToPDFObject_Is_Null = "Calendar to odf object is null.";
        internal static string ErrMsg_ContactToPDFObject_Is_Null = "Contact to pdf object is null.";
        internal static string ErrMsg_TaskToPDFObject_Is_Null = "Task to pdf object is null.";
        internal static string ErrMSG_JournalToPDFObject_Is_Null = "Journal to pdf object is null.";
        internal static string ErrMSG_StickyNoteToPDFObject_Is_Null = "Sticky note to pdf object is null.";

        internal static string ErrMsg_UnableToFindXMLFile = "Unable to find xml file";
        internal static string ErrMsg_FilePath_Is_Long = "FilePath is long. ShortFolderPath not specified.";

        internal static string ErrMsg_MailToPDFObject_Is_Null = "Mail to pdf object is null";

        internal static string ErrMsg_FolderObject_Is_Null = "Folder object is null.";
        internal static string ErrMsg_FolderPath_Is_Null = "Folder path is null.";
        internal static string ErrMsg_FolderCreation_Failed = "Error while creating folder";

        #endregion
        #endregion

    }
    #endregion
}
