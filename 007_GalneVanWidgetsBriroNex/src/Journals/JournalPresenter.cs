/*
 * Turns journal items into display rows in a DataTable, one row per AddJournal call. The table
 * starts from an empty schema supplied by DataStore and is recreated if it is found null. Each
 * call copies the item's fields into a new row, picks an attachment or blank icon, falls back
 * between fields, formats the duration as text and then appends the row. Any exception is logged
 * through MainUserControl.LogError and not rethrown.
 */
using System;
using System.Collections;
using TORTEZA.SysMessagingItems;
using GalneVan.Widgets.BriroNex;
using System.Data;
using System.Windows.Forms;

namespace GalneVan.Widgets.BriroNex.Journals
{
    internal class JournalPresenter
    {
        /// <summary>
        /// Every AddJournal call appends to this one shared table, which other code in the assembly
        /// can read.
        /// </summary>
        internal DataTable JournalDT;
        private String CLASS_NAME = "ContactPresenter"; //used for error logging

        public JournalPresenter()
        {
            if (JournalDT == null)
            {
                JournalDT = DataStore.GetEmptyJournalsFieldsDT();
            }
        }

        /// <summary>
        /// The image list needs entries keyed "Attachment" and "Empty", since the row's icon is
        /// looked up by those keys.
        /// </summary>
        public void AddJournal(TORTEZA.SysMessagingItems.JournalItem JournalObj, ImageList p_objAttachImage)
        {
            String METHOD_NAME = "AddJournal";
            ArrayList alAttachments = null;
            DataRow drJournal = null;

            try
            {
                if (JournalDT == null)
                {
                    JournalDT = DataStore.GetEmptyJournalsFieldsDT();
                }

                // The new row has the table's columns but is not part of the table until Rows.Add
                // below.
                drJournal = JournalDT.NewRow();
                alAttachments = JournalObj.Attachments;
                drJournal["CHECKITEM"] = false;
                if ((alAttachments != null) && (alAttachments.Count > 0))
                {
                    //if attachments provided
                    drJournal["IsAttachment"] = p_objAttachImage.Images["Attachment"];
                }
                else
                {
                    //no attachments to show
                    drJournal["IsAttachment"] = p_objAttachImage.Images["Empty"];
                }

                // Type wins over TypeDescription, and if both are empty, EntryType keeps the
                // column's default.
                if (!String.IsNullOrEmpty(JournalObj.Type))
                {
                    drJournal["EntryType"] = JournalObj.Type.Trim(); ;
                }
                else if (!String.IsNullOrEmpty(JournalObj.TypeDescription))
                {
                    drJournal["EntryType"] = JournalObj.TypeDescription.Trim(); ;
                }

                if (!String.IsNullOrEmpty(JournalObj.Subject))
                { drJournal["Subject"] = JournalObj.Subject.Trim(); }

                drJournal["StartDate"] = JournalObj.Start.ToString();
                string sTimeDesc = "";
                // Only durations of 60 or more switch to hours, so 59 shows "59 minutes" and 60
                // shows "1 hours".
                if (JournalObj.Duration > 59)
                {
                    // Integer division truncates, so 150 minutes shows as "2 hours".
                    sTimeDesc = (JournalObj.Duration / 60).ToString() + " hours";
                }
                else
                {
                    sTimeDesc = JournalObj.Duration + " minutes";
                }
                drJournal["Duration"] = sTimeDesc;

                if (!String.IsNullOrEmpty(JournalObj.Companies))
                {
                    drJournal["Company"] = JournalObj.Companies.Trim(); ;
                }

                if (!String.IsNullOrEmpty(JournalObj.Categories))
                {
                    drJournal["Category"] = JournalObj.Categories.Trim(); ;
                }

                // ContactNames is preferred and Contacts is used only when it is null or empty.
                if (!String.IsNullOrEmpty(JournalObj.ContactNames))
                {
                    drJournal["Contact"] = JournalObj.ContactNames.Trim();
                }
                else if (!String.IsNullOrEmpty(JournalObj.Contacts))
                {
                    drJournal["Contact"] = JournalObj.Contacts.Trim();
                }

                drJournal["JournalID"] = JournalObj.Journal_ID;

                // The row joins the table only here, so an exception in any earlier step leaves
                // the table unchanged.
                JournalDT.Rows.Add(drJournal);
            }
            catch (Exception ex)
            {
                // The error is logged and swallowed, so the caller gets no sign that the item was
                // skipped.
                MainUserControl.LogError(CLASS_NAME, METHOD_NAME, ex);
            }
            finally
            {
                JournalObj = null;
            }
        }
    }
}
