/*
 * Three DetailItemView subclasses that supply field lists and entry points. The contact and
 * calendar views take search tokens, the task view shows no highlights, and only the calendar view
 * can list tags and pass attachment clicks to its host through an event. The base view skips
 * fields an item lacks or leaves empty.
 */
using System.Collections.Generic;
using SelriVel.UI.MailPreview;

namespace SysPreviewControls.UserControls.Contacts
{
    /// <summary>A contact's names, addresses, phones, mail addresses and notes.</summary>
    public class DetailContactView : DetailItemView
    {
        /// <summary>
        /// The array order is the line order, and each label comes from the name itself, so
        /// "BusinessAddressPostalCode" shows as "Business Address Postal Code".
        /// </summary>
        private static readonly string[] FIELDS = {
            "FirstName", "MiddleName", "LastName", "NickName", "Title", "CompanyName", "JobTitle", "OrganizationalIDNumber",
            "Email1Address", "Email2Address", "Email3Address",
            "BusinessTelephoneNumber", "Business2TelephoneNumber", "BusinessFaxNumber", "BusinessAddress", "BusinessAddressCity",
            "BusinessAddressState", "BusinessAddressPostalCode", "BusinessAddressCountry", "BusinessHomePage",
            "HomeTelephoneNumber", "MobileTelephoneNumber", "OtherTelephoneNumber", "HomeFaxNumber", "HomeAddress", "HomeAddressCity",
            "HomeAddressState", "HomeAddressPostalCode", "HomeAddressCountry", "WebPage", "Body" };

        protected override string[] FieldNames { get { return FIELDS; } }

        public bool AssignValues(object p_contact, Dictionary<string, HighlightTokens[]> p_tokens)
        {
            // False when the contact is null, in which case the view is left empty.
            return ShowItem(p_contact, p_tokens);
        }

        public void ChangeLanguage(string p_language)
        {
            // Rewrites the current item's lines with the tokens given last.
            Render();
        }
    }
}

namespace SysPreviewControls.UserControls.Task
{
    /// <summary>
    /// An appointment's subject, place, times, people and text, its attachments (a clicked one is
    /// asked from the host through EventGetSelectedAttachmentData) and, when IsTagListShow, its tags.
    /// </summary>
    public class DetailCalendarView : DetailItemView
    {
        public delegate byte[] GetSelectedAttachmentData(object p_attachmentID);
        public event GetSelectedAttachmentData EventGetSelectedAttachmentData;

        private static readonly string[] FIELDS = {
            "Subject", "Location", "Start", "End", "Duration", "AllDayEvent", "IsRecurring", "RecurrenceString",
            "SenderName", "To", "CC", "BCC", "ReminderTime", "Categories", "Body" };
        /// <summary>
        /// The same fields with "m_TagList" last, shown under the label "Tag List".
        /// </summary>
        private static readonly string[] FIELDS_WITH_TAGS = new List<string>(FIELDS) { "m_TagList" }.ToArray();

        /// <summary>Whether the appointment's tags are listed.</summary>
        public bool IsTagListShow { get; set; }

        /// <summary>
        /// Read on every render, so a change to IsTagListShow shows up on the next AssignValues.
        /// </summary>
        protected override string[] FieldNames { get { return IsTagListShow ? FIELDS_WITH_TAGS : FIELDS; } }

        public void AssignValues(object p_appointment, Dictionary<string, HighlightTokens[]> p_tokens)
        {
            ShowItem(p_appointment, p_tokens);
        }

        protected override byte[] GetAttachmentData(object p_attachmentID)
        {
            // Without a handler this returns null, and a clicked attachment is not saved.
            return EventGetSelectedAttachmentData == null ? null : EventGetSelectedAttachmentData(p_attachmentID);
        }
    }

    /// <summary>A task's subject, dates, state, owner and text.</summary>
    public class DetailTaskView : DetailItemView
    {
        private static readonly string[] FIELDS = {
            "Subject", "ReminderSet", "ReminderTime", "StartDate", "DueDate", "DateCompleted", "Status", "PercentComplete", "Importance", "Owner",
            "Delegator", "Categories", "Companies", "TotalWork", "ActualWork", "Body" };

        protected override string[] FieldNames { get { return FIELDS; } }

        /// <summary>
        /// No tokens are passed, so task lines are never highlighted.
        /// </summary>
        public void AssignValues(object p_task)
        {
            ShowItem(p_task, null);
        }

        public void ChangeLanguage()
        {
            // Rewrites the current task's lines.
            Render();
        }
    }
}
