/*
 * Builds a window over a FolderReader's items. Every mail and attachment, embedded ones included,
 * is indexed by unique id for the preview's lookups, and each top-level mail becomes a row of a
 * 13-column table. Contacts and appointments each fill their own list. Handlers connect the mail
 * list's selection and export events, and the preview's item and comment requests, to that index
 * and to the mail last shown. Preview work folders sit under a per-process temp directory and are
 * set in static properties before any preview exists.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using GalneVan.Widgets.BriroNex;
using GalneVan.Widgets.BriroNex.Calendar;
using GalneVan.Widgets.BriroNex.Contacts;
using GalneVan.Widgets.BriroNex.TabControls;
using HtmlWriter2;
using log4net;
using TORTEZA.SysMessagingItems;

namespace MailForensicsApp
{
    /// <summary>
    /// The window over the items of one folder: the mail list beside the preview tabs, and the
    /// contact and appointment lists under the mail list. It answers the controls' host events.
    /// </summary>
    public class MainForm : Form
    {
        private const string CLASS_NAME = "MainForm";
        private static readonly ILog m_objLogger = LogManager.GetLogger(CLASS_NAME);

        public string m_strFolder;
        public FolderReader m_objItems;
        public MailsViewUserControl m_objMailsView;
        public SysPreviewTabControl m_objPreview;
        public ContactListView m_objContactList;
        public CalendarListView m_objCalendarList;
        public DataTable m_dtMails;
        /// <summary>Comments per item id, kept while the program runs.</summary>
        public Dictionary<string, string> m_dictComments = new Dictionary<string, string>();
        /// <summary>The mails and their attachments (embedded ones too) by unique id.</summary>
        private Dictionary<string, object> m_dictItems = new Dictionary<string, object>();
        /// <summary>
        /// The mail most recently passed by the list; the comment handlers key on its id and do
        /// nothing useful while it is null.
        /// </summary>
        private Mail m_objShownMail;

        public MainForm(string p_strFolder, FolderReader p_objItems)
        {
            m_strFolder = p_strFolder;
            m_objItems = p_objItems;
            // Uses the same derivation as FolderReader, so ids built here and the readers' ids
            // share one folder id.
            string l_strFolderID = Path.GetFileName(Path.GetFullPath(p_strFolder).TrimEnd(Path.DirectorySeparatorChar));
            Text = l_strFolderID;
            StartPosition = FormStartPosition.Manual;
            Bounds = Screen.PrimaryScreen.WorkingArea;
            // The process id keeps two running copies from sharing work folders; the static paths
            // apply to every preview control in the process.
            string l_strWork = Path.Combine(Path.GetTempPath(), "mailforensics-" + System.Diagnostics.Process.GetCurrentProcess().Id);
            SysPreviewTabControl.AppDestinationPath = Directory.CreateDirectory(Path.Combine(l_strWork, "eml")).FullName;
            SysPreviewTabControl.PreviewFolderPath = Directory.CreateDirectory(Path.Combine(l_strWork, "preview")).FullName;
            SysPreviewTabControl.ShowTagList = true;

            m_dtMails = MailSchema();
            foreach (Mail l_objMail in p_objItems.m_lstMails)
            {
                // Indexing comes before the row is added, so any item the row can lead to is
                // already findable.
                Index(l_objMail);
                m_dtMails.Rows.Add(MailsViewUserControl_Row(l_objMail));
            }
            // Clone copies only the columns, so the list starts with an empty table of the same
            // shape.
            m_objMailsView = new MailsViewUserControl(m_dtMails.Clone()) { Dock = DockStyle.Fill };
            m_objMailsView.UpdateCurrentFolderName(l_strFolderID);
            m_objPreview = new SysPreviewTabControl();
            m_objMailsView.eGetMailObject += MailsView_eGetMailObject;
            m_objMailsView.eve_del_Export_From_Grid += MailsView_eve_del_Export_From_Grid;
            m_objMailsView.evt_ExportMail += ExportMail;
            m_objPreview.OnRequestItem += Preview_OnRequestItem;
            // Returns "" when no mail is shown or it has no stored comment yet.
            m_objPreview.OnGetComments += () => m_objShownMail != null && m_dictComments.ContainsKey(m_objShownMail.m_objMail_ID.GetUniqueID()) ? m_dictComments[m_objShownMail.m_objMail_ID.GetUniqueID()] : "";
            // A new submission overwrites the earlier comment for that mail; with no mail shown
            // the text is discarded.
            m_objPreview.OnSubmitComments += p_strComments => { if (m_objShownMail != null) m_dictComments[m_objShownMail.m_objMail_ID.GetUniqueID()] = p_strComments; };

            DataTable l_dtContacts = DataStore.GetEmptyContactsFieldsDT();
            m_objContactList = new ContactListView(l_dtContacts) { Dock = DockStyle.Fill };
            // A linear search by unique id; any id that is not a ContactID finds nothing and
            // yields null.
            m_objContactList.OnFetchingContact += p_objID => p_objItems.m_lstContacts.FirstOrDefault(c => p_objID is ContactID && c.Contact_ID.GetUniqueID() == ((ContactID)p_objID).GetUniqueID());
            foreach (ContactItem l_objContact in p_objItems.m_lstContacts)
                l_dtContacts.ImportRow(m_objContactList.AddContact(l_objContact));
            DataTable l_dtCalendar = DataStore.GetEmptyCalendarFieldsDT();
            m_objCalendarList = new CalendarListView(l_dtCalendar) { Dock = DockStyle.Fill };
            foreach (AppointmentItem l_objAppointment in p_objItems.m_lstAppointments)
                l_dtCalendar.ImportRow(m_objCalendarList.AddCalendar(l_objAppointment));

            // Mails take half the height and contacts and appointments a quarter each, all in one
            // column.
            TableLayoutPanel l_objLists = new TableLayoutPanel { Dock = DockStyle.Fill, RowCount = 3, ColumnCount = 1 };
            l_objLists.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
            l_objLists.RowStyles.Add(new RowStyle(SizeType.Percent, 50));
            l_objLists.RowStyles.Add(new RowStyle(SizeType.Percent, 25));
            l_objLists.RowStyles.Add(new RowStyle(SizeType.Percent, 25));
            l_objLists.Controls.Add(m_objMailsView, 0, 0);
            l_objLists.Controls.Add(m_objContactList, 0, 1);
            l_objLists.Controls.Add(m_objCalendarList, 0, 2);
            SplitContainer l_objSplit = new SplitContainer { Dock = DockStyle.Fill };
            l_objSplit.Panel1.Controls.Add(l_objLists);
            l_objSplit.Panel2.Controls.Add(m_objPreview);
            Controls.Add(l_objSplit);
            // The list builds its grid on Load, so its rows and the folder's lists come after.
            Load += (s, e) =>
            {
                // Set on Load, when the split container has its real width, so the preview gets
                // half the window.
                l_objSplit.SplitterDistance = l_objSplit.Width / 2;
                m_objMailsView.AssignDataTable(m_dtMails);
                m_objContactList.SetContactOfSelectedFolder(l_strFolderID);
                m_objCalendarList.SetCalendarOfSelectedFolder(l_strFolderID);
            };
        }

        /// <summary>
        /// The columns the list reads by position: "Select All" (0), "Type" (8), "Tag" (9, the
        /// mail), "Mail Id" (11) and "Deleted" (12, shown red); the hidden ones marked so.
        /// </summary>
        public static DataTable MailSchema()
        {
            // Column order matches the row arrays from MailsViewUserControl_Row, since the list
            // reads by position.
            DataTable l_dtMails = new DataTable("Mails");
            l_dtMails.Columns.Add("Select All", typeof(bool));
            foreach (string l_strColumn in new[] { "From", "To", "Subject", "Sent", "Received", "Size", "Attachments", "Type", "Tag", "Tags", "Mail Id", "Deleted" })
                l_dtMails.Columns.Add(l_strColumn, l_strColumn == "Tag" ? typeof(object) : l_strColumn == "Deleted" ? typeof(bool) : typeof(string));
            foreach (string l_strHidden in new[] { "Type", "Tag", "Mail Id", "Deleted" })
                l_dtMails.Columns[l_strHidden].ExtendedProperties["Hidden"] = true;
            return l_dtMails;
        }

        private static object[] MailsViewUserControl_Row(Mail p_objMail)
        {
            // Values follow MailSchema's 13 columns in order. A sender with no name shows as "
            // <address>", and a mail with no date shows "0001-01-01 00:00".
            return new object[] { false, p_objMail.SenderName + " <" + p_objMail.SenderEmailAddress + ">", p_objMail.To, p_objMail.Subject,
                p_objMail.SentOn.ToString("yyyy-MM-dd HH:mm"), p_objMail.ReceivedDateTime.ToString("yyyy-MM-dd HH:mm"), p_objMail.Size.ToString(), p_objMail.Attachments.Count.ToString(),
                "Mail", p_objMail, string.Join(", ", p_objMail.m_TagList), p_objMail.m_objMail_ID.GetUniqueID(), p_objMail.IsDeleted };
        }

        /// <summary>
        /// Walks embedded mails recursively, so an attachment nested at any depth is reachable by
        /// its id. Ids seen again overwrite the earlier entry.
        /// </summary>
        private void Index(Mail p_objMail)
        {
            m_dictItems[p_objMail.m_objMail_ID.GetUniqueID()] = p_objMail;
            foreach (Attachment l_objAttachment in p_objMail.Attachments)
            {
                m_dictItems[l_objAttachment.Attachment_ID.GetUniqueID()] = l_objAttachment;
                if (l_objAttachment.EmbeddedMessage is Mail)
                    Index((Mail)l_objAttachment.EmbeddedMessage);
            }
        }

        private void MailsView_eGetMailObject(object p_objMail)
        {
            // Anything that is not a Mail is stored as null and passed to the preview as null.
            m_objShownMail = p_objMail as Mail;
            m_objPreview.SetObjectToView(m_objShownMail);
        }

        /// <summary>
        /// "Export Selected": every mail ticked in the list's "Select All" column; with none ticked,
        /// the mail the list passes (nothing when it passes null).
        /// </summary>
        private void MailsView_eve_del_Export_From_Grid(object p_objMail, int p_intRow, int p_intColumn)
        {
            // A null mail ends the export even when rows are ticked.
            if (p_objMail == null)
                return;
            // Ticked rows take precedence: with three rows ticked, those three are exported and
            // the passed mail only if it is among them.
            DataRow[] l_arrTicked = m_dtMails.Select("[Select All] = true");
            if (l_arrTicked.Length == 0)
                ExportMail(p_objMail);
            foreach (DataRow l_objRow in l_arrTicked)
                ExportMail(l_objRow["Tag"]);
        }

        /// <summary>An attachment (its bytes) or an embedded item, by its id.</summary>
        private object Preview_OnRequestItem(object p_objID)
        {
            // AttachmentID and MailID keys use their unique ids and other objects their string
            // form; any key not in the index gives null.
            string l_strID = p_objID is AttachmentID ? ((AttachmentID)p_objID).GetUniqueID() : p_objID is MailID ? ((MailID)p_objID).GetUniqueID() : Convert.ToString(p_objID);
            object l_objItem;
            return l_strID != null && m_dictItems.TryGetValue(l_strID, out l_objItem) ? l_objItem : null;
        }

        /// <summary>Writes the mail's HTML and its attachments into &lt;folder&gt;/export.</summary>
        public void ExportMail(object p_objMail)
        {
            try
            {
                Mail l_objMail = p_objMail as Mail;
                if (l_objMail == null)
                    return;
                string l_strExport = Directory.CreateDirectory(Path.Combine(m_strFolder, "export")).FullName;
                string l_strSaved;
                bool l_bNameChanged;
                new HtmlWriterFactory().CreateInstance(null).Write(new TORTEZA.Writer.CreateParams { objGenericMsgItem = l_objMail, DestinationFolderPath = l_strExport,
                    DestinationFileNameWithoutExtension = Path.GetFileNameWithoutExtension(l_objMail.m_objMail_ID.m_strMailID) }, out l_strSaved, out l_bNameChanged, true);
            }
            catch (Exception ex)
            {
                m_objLogger.Error(CLASS_NAME + "->ExportMail", ex);
            }
        }
    }
}
