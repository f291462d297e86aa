using System;
using System.Data;
using System.Windows.Forms;
using TORTEZA.SysMessagingItems;

namespace GalneVan.Widgets.BriroNex.Calendar
{
    /// <summary>Turns appointments into rows of DataStore.GetEmptyCalendarFieldsDT.</summary>
    internal class CalendarPresenter
    {
        private const string CLASS_NAME = "CalendarPresenter";

        /// <summary>The table of every appointment shown.</summary>
        internal DataTable DTCalendar = DataStore.GetEmptyCalendarFieldsDT();

        /// <summary>
        /// Fills the row: unticked, the "Attachment" or "Empty" image of the list, subject, place,
        /// times, recurrence, categories, folder and unique id.
        /// </summary>
        public void GetCalendarRow(AppointmentItem p_objCalendar, ref DataRow p_objRow, ImageList p_objAttachImage)
        {
            try
            {
                bool l_bHasAttachment = p_objCalendar.Attachments != null && p_objCalendar.Attachments.Count > 0;
                p_objRow["CheckItem"] = false;
                p_objRow["IsAttachment"] = p_objAttachImage.Images[l_bHasAttachment ? "Attachment" : "Empty"];
                p_objRow["Has Attachmnet"] = l_bHasAttachment;
                p_objRow["Subject"] = p_objCalendar.Subject;
                p_objRow["Location"] = p_objCalendar.Location;
                p_objRow["StartDate"] = p_objCalendar.Start.ToString();
                p_objRow["End"] = p_objCalendar.End.ToString();
                p_objRow["RecPattern"] = p_objCalendar.RecurrenceString;
                p_objRow["Category"] = p_objCalendar.Categories;
                p_objRow["IsRecurrence"] = p_objCalendar.IsRecurring;
                // The list finds rows by this id's text (Select "CalendarID= '...'"), so it holds the unique id.
                if (p_objCalendar.Appointment_ID != null)
                {
                    p_objRow["CalendarID"] = p_objCalendar.Appointment_ID.GetUniqueID();
                    p_objRow["FolderIDString"] = p_objCalendar.Appointment_ID.m_objFolderID.GetUniqueFolderID();
                }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "GetCalendarRow", ex);
            }
        }
    }
}
