using System;

namespace TORTEZA.SysMessagingItems
{
    /// <summary>
    /// Item classes an id can point at.
    /// </summary>
    public enum IPMClassType
    {
        mail,
        calendar
    }

    /// <summary>
    /// Id of a folder.
    /// </summary>
    [Serializable]
    public class FolderID
    {
        public string m_strFolderID;

        /// <summary>For the XML form of a DataTable that holds ids (a saved contact list).</summary>
        public FolderID() { }

        public FolderID(string p_strFolderID)
        {
            m_strFolderID = p_strFolderID;
        }

        public string GetUniqueFolderID()
        {
            return m_strFolderID;
        }
    }

    /// <summary>
    /// Id of an item (mail, appointment, journal) in its folder.
    /// </summary>
    [Serializable]
    public class MailID
    {
        public FolderID m_objFolderID;
        public string m_strMailID;

        public MailID(string p_strFolderID, string p_strMailID)
        {
            m_objFolderID = new FolderID(p_strFolderID);
            m_strMailID = p_strMailID;
        }

        public string GetUniqueID()
        {
            return m_objFolderID.GetUniqueFolderID() + "_" + m_strMailID;
        }
    }

    /// <summary>
    /// Id of a contact in its folder.
    /// </summary>
    [Serializable]
    public class ContactID
    {
        public FolderID m_objFolderID;
        public string m_strContactID;

        /// <summary>For the XML form of a DataTable that holds ids (a saved contact list).</summary>
        public ContactID() { }

        public ContactID(string p_strFolderID, string p_strContactID)
        {
            m_objFolderID = new FolderID(p_strFolderID);
            m_strContactID = p_strContactID;
        }

        public string GetUniqueID()
        {
            return m_objFolderID.GetUniqueFolderID() + "_" + m_strContactID;
        }
    }

    /// <summary>
    /// Id of a document.
    /// </summary>
    [Serializable]
    public class DocumentID
    {
        public string m_strDocumentID;

        public DocumentID(string p_strDocumentID)
        {
            m_strDocumentID = p_strDocumentID;
        }

        public string GetUniqueDocumentId()
        {
            return m_strDocumentID;
        }
    }

    /// <summary>
    /// Id of an attachment: the item that holds it (none for a loose attachment) and its own id.
    /// </summary>
    [Serializable]
    public class AttachmentID
    {
        public MailID m_objItemID;
        public IPMClassType m_objItemType;
        public string m_strAttachmentID;

        public AttachmentID(string p_strFolderID, string p_strItemID, string p_strItemType, string p_strAttachmentID, string p_strParentAttachmentID)
        {
            if (!string.IsNullOrEmpty(p_strItemID))
            {
                m_objItemID = new MailID(p_strFolderID, p_strItemID);
            }
            if (!string.IsNullOrEmpty(p_strItemType))
            {
                m_objItemType = (IPMClassType)Enum.Parse(typeof(IPMClassType), p_strItemType, true);
            }
            m_strAttachmentID = string.IsNullOrEmpty(p_strParentAttachmentID) ? p_strAttachmentID : p_strParentAttachmentID + "_" + p_strAttachmentID;
        }

        public string GetUniqueID()
        {
            return (m_objItemID == null ? "" : m_objItemID.GetUniqueID()) + "_" + m_strAttachmentID;
        }
    }
}
