/*
 * Sends one export item to the HTML converter for its runtime type (Mail, TaskItem or JournalItem)
 * and returns that converter's result. Each call builds a fresh converter and forwards its
 * drive-full and file-name-changed events through this writer's own events, so the writer's
 * subscribers see them. Any other item type is logged and gives false with a null path; an
 * exception is logged and also gives false.
 */
using System;
using TORTEZA.SysMessagingItems;
using TORTEZA.Writer;
using TORTEZA.Writer.SysWriterCommon;

namespace HtmlWriter2
{
    /// <summary>
    /// Factory that builds the HTML export writer.
    /// </summary>
    public class HtmlWriterFactory : IWriterFactory
    {
        /// <summary>
        /// Each call returns a new writer with no event subscribers.
        /// </summary>
        public override IWriter CreateInstance(CreateWriterParams p_objCreateParam)
        {
            return new HtmlWriter();
        }
    }

    /// <summary>
    /// Writes mails, tasks and journals as HTML through MailToHtml, TaskToHtml and JournalToHtml,
    /// passing their events on.
    /// </summary>
    public class HtmlWriter : IWriter
    {
        public delegate void ExportDriveFullInfo();
        public delegate void ExportFileNameChanged(ExportFileInfo p_exportFileNameChangedInfo);

        public event ExportDriveFullInfo eDriveFullInfo;
        public event ExportFileNameChanged onExportFileNameChanged;

        public bool Write(CreateParams p_Params, out string SavedFilePath, out bool FileNameChanged, bool p_diskFullInfo)
        {
            // The out values start as null and false so they are set on the paths that return
            // without any converter.
            SavedFilePath = null;
            FileNameChanged = false;
            try
            {
                if (p_Params.objGenericMsgItem is Mail)
                {
                    MailToHtml objMailToHtml = new MailToHtml();
                    // Handlers are attached before the save so that events raised during it reach
                    // this writer's subscribers.
                    objMailToHtml.eDriveFullInfo += raiseEvent;
                    objMailToHtml.onExportFileNameChanged += raiseFileNameChanged;
                    return objMailToHtml.SaveMail(p_Params, out SavedFilePath, out FileNameChanged, p_diskFullInfo);
                }
                if (p_Params.objGenericMsgItem is TaskItem)
                {
                    TaskToHtml objTaskToHtml = new TaskToHtml();
                    objTaskToHtml.eDriveFullInfo += raiseEvent;
                    objTaskToHtml.onExportFileNameChanged += raiseFileNameChanged;
                    return objTaskToHtml.SaveTask(p_Params, out SavedFilePath, out FileNameChanged, p_diskFullInfo);
                }
                if (p_Params.objGenericMsgItem is JournalItem)
                {
                    JournalToHtml objJournalToHtml = new JournalToHtml();
                    objJournalToHtml.eDriveFullInfo += raiseEvent;
                    objJournalToHtml.onExportFileNameChanged += raiseFileNameChanged;
                    return objJournalToHtml.SaveJournal(p_Params, out SavedFilePath, out FileNameChanged, p_diskFullInfo);
                }
                // No converter matched the item's type, so the method falls through to return
                // false.
                Message.ObjLogger.Error("HtmlWriter->Write :: no HTML converter for " + p_Params.objGenericMsgItem);
            }
            catch (Exception ex)
            {
                Message.ObjLogger.Error("HtmlWriter->Write :: ", ex);
            }
            return false;
        }

        /// <summary>
        /// Forwards a converter's drive-full notice; the null check skips it when nobody has
        /// subscribed.
        /// </summary>
        private void raiseEvent()
        {
            if (eDriveFullInfo != null) eDriveFullInfo();
        }

        /// <summary>
        /// Passes the converter's file-name-change info on as received.
        /// </summary>
        private void raiseFileNameChanged(ExportFileInfo p_exportFileNameChangedInfo)
        {
            if (onExportFileNameChanged != null) onExportFileNameChanged(p_exportFileNameChangedInfo);
        }
    }
}
