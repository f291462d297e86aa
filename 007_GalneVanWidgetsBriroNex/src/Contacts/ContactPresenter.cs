/*
 * Fills one contact-list row from a ContactItem. The row must already have every column named
 * here, and the attachment image is looked up by key in the given image list.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using TORTEZA.SysMessagingItems;

namespace GalneVan.Widgets.BriroNex.Contacts
{
    /// <summary>Turns a contact into a row of DataStore.GetEmptyContactsFieldsDT.</summary>
    internal class ContactPresenter
    {
        private const string CLASS_NAME = "ContactPresenter";

        /// <summary>
        /// Fills the row: unticked, the "Attachment" or "Empty" image of the list, the name (first,
        /// middle and last, else the subject), company, job, mail addresses, phones and ids.
        /// </summary>
        public void GetContactRow(ContactItem p_objContact, ref DataRow p_objRow, ImageList p_objAttachImage)
        {
            // An exception, such as a column missing from the row, is logged; the columns set
            // before it keep their values and the rest stay untouched.
            try
            {
                bool l_bHasAttachment = p_objContact.Attachments != null && p_objContact.Attachments.Count > 0;
                p_objRow["CheckBox"] = false;
                p_objRow["IsAttachment"] = p_objAttachImage.Images[l_bHasAttachment ? "Attachment" : "Empty"];
                p_objRow["HasAttachment"] = l_bHasAttachment;
                // Blank name parts are dropped and the others trimmed: " Ann ", null and "Lee"
                // give "Ann Lee". If all three are blank, the subject is used.
                string l_strName = string.Join(" ", new[] { p_objContact.FirstName, p_objContact.MiddleName, p_objContact.LastName }
                    .Where(p_part => !string.IsNullOrWhiteSpace(p_part)).Select(p_part => p_part.Trim()));
                p_objRow["FullName"] = l_strName.Length > 0 ? l_strName : p_objContact.Subject;
                p_objRow["Company"] = p_objContact.CompanyName;
                p_objRow["Designation"] = p_objContact.JobTitle;
                p_objRow["EmailAddress1"] = p_objContact.Email1Address;
                p_objRow["EmailAddress2"] = p_objContact.Email2Address;
                p_objRow["EmailAddress3"] = p_objContact.Email3Address;
                p_objRow["BusinessPhone1"] = p_objContact.BusinessTelephoneNumber;
                p_objRow["HomePhone1"] = p_objContact.HomeTelephoneNumber;
                p_objRow["MobilePhone1"] = p_objContact.MobileTelephoneNumber;
                // Without an id, the folder and id columns keep their previous values.
                if (p_objContact.Contact_ID != null)
                {
                    p_objRow["FolderIDString"] = p_objContact.Contact_ID.m_objFolderID.GetUniqueFolderID();
                    p_objRow["UniqueContactID"] = p_objContact.Contact_ID.GetUniqueID();
                    // ContactID holds the id object itself, while the other two columns hold its
                    // string forms.
                    p_objRow["ContactID"] = p_objContact.Contact_ID;
                }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "GetContactRow", ex);
            }
        }
    }
}
