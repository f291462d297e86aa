/*
 * Returns the header text of a mail for display. InitViewDetails uses the mail's stored transport
 * header when it looks like an internet header and an EML path is already set. Otherwise it reads
 * the header from the EML file, creating that file first through the inherited
 * ConvertEmailItemToEml when it does not exist, and falls back to the stored transport header if
 * nothing was read. GetMimeContentByProperty returns the full MIME text, preferring the existing
 * EML file and otherwise rebuilding a Chilkat email from the mail's fields.
 */
using System;
using System.Collections;
using System.IO;
using TORTEZA.SysMessagingItems;
using Chilkat;

namespace GalneVan.Widgets.BriroNex.TabPages.Presenter
{
    /// <summary>
    /// Presenter class for message header tab control
    /// </summary>
    internal class MessageHeaderViewPresenter : MailViewPresenter
    {
        #region Variables

        private string CLASS_NAME = "MessageHeaderViewPresenter";

        #endregion

        #region Constructor

        public MessageHeaderViewPresenter()
        {
            try
            {
                // Uses the runtime type name for this class's log entries; the base class keeps
                // logging under its own name.
                CLASS_NAME = GetType().Name;
            }
            catch (Exception exp)
            {
                MainUserControl.LogError(CLASS_NAME, "Constructor", exp);
            }
        }

        #endregion Constructor

        #region Functions


        internal override object InitViewDetails(object p_objectToView)
        {
            string strData = string.Empty;
            TORTEZA.SysMessagingItems.Mail objMail = null;
            try
            {
                objMail = (TORTEZA.SysMessagingItems.Mail)p_objectToView;
                if (objMail != null)
                {
                    bool bHeaderFound = false;
                    if (!string.IsNullOrEmpty(objMail.TransportMessageHeader))
                    {
                        // Containing either Message-ID or MIME-Version is taken as the sign of a
                        // real internet header; the check is case-sensitive.
                        if(objMail.TransportMessageHeader.Contains("Message-ID")||objMail.TransportMessageHeader.Contains("MIME-Version"))
                        {
                            if (!string.IsNullOrEmpty(objMail.m_strEMLFilePath))
                            {
                                strData = objMail.TransportMessageHeader;
                                bHeaderFound = true;
                            }
                        }
                    }
                    if (!bHeaderFound)
                    {
                        // To Handle Both scenarios, AttachmentCopyPresenter && MessageHeaderViewPResenter Happening at a same time. 
                        if (!string.IsNullOrEmpty(objMail.m_strEMLFilePath) && File.Exists(objMail.m_strEMLFilePath))
                        {
                            Chilkat.Email objChilkatEmail = new Chilkat.Email();
                            objChilkatEmail.LoadEml(objMail.m_strEMLFilePath);
                            strData = objChilkatEmail.Header;
                        }
                        else
                        {
                            // The EML is generated here and its path stored on the mail, so the
                            // next lines can load it.
                            ConvertEmailItemToEml(objMail);
                            Chilkat.Email objChilkatEmail = new Chilkat.Email();
                            objChilkatEmail.LoadEml(objMail.m_strEMLFilePath);
                            strData = objChilkatEmail.Header;
                        }
                    }
                    // If the EML gave no header text, the stored transport header is used even
                    // when it failed the check above.
                    if (string.IsNullOrEmpty(strData))
                    {
                        if (!string.IsNullOrEmpty(objMail.TransportMessageHeader))
                        {
                            strData = objMail.TransportMessageHeader;
                        }
                    }
                }
            }
            catch (Exception exp)
            {
                MainUserControl.LogError(CLASS_NAME, "InitViewDetails", exp);
            }
            finally
            {
                p_objectToView = null;
                objMail = null;
            }
            // Null input, a non-Mail argument or a logged failure gives an empty string.
            return strData;
        }

        internal string GetMimeContentByProperty(TORTEZA.SysMessagingItems.Mail p_objMail)
        {
            string MimeContent = null;

            Chilkat.Email objChilkatEmail = null;
            try
            {
                if (p_objMail == null)
                {
                    throw new Exception("Mail object is null.");
                }
                
                // An existing EML file is the preferred source, and its MIME is returned
                // unchanged.
                if (!string.IsNullOrEmpty(p_objMail.m_strEMLFilePath) && File.Exists(p_objMail.m_strEMLFilePath))
                {
                    objChilkatEmail = new Chilkat.Email();
                    objChilkatEmail.LoadEml(p_objMail.m_strEMLFilePath);
                    MimeContent = objChilkatEmail.GetMime();
                }
                else
                {
                    objChilkatEmail = new Chilkat.Email();
                    // Without a file the message is rebuilt from fields; To, CC and BCC are each
                    // handed to the AddMultiple calls as single strings.
                    objChilkatEmail.FromName = p_objMail.SenderName;
                    objChilkatEmail.FromAddress = p_objMail.SenderEmailAddress;
                    objChilkatEmail.From = p_objMail.SenderEmailAddress;
                    objChilkatEmail.AddMultipleTo(p_objMail.To); //To can be ; seperated multiple
                    objChilkatEmail.AddMultipleCC(p_objMail.CC);
                    objChilkatEmail.AddMultipleBcc(p_objMail.BCC);
                    objChilkatEmail.Subject = p_objMail.Subject;
                    objChilkatEmail.LocalDate = p_objMail.SentOn;
                    objChilkatEmail.EmailDate = p_objMail.ReceivedDateTime;

                    objChilkatEmail.Body = p_objMail.Body;
                    objChilkatEmail.AddHtmlAlternativeBody(p_objMail.HTMLBody);

                    //Adding Attachments
                    ArrayList Attachs = p_objMail.Attachments;
                    if (Attachs != null && Attachs.Count > 0)
                    {
                        for (int Count = 0; Count < Attachs.Count; Count++)
                        {
                            try
                            {
                                // Non-null entries are treated as file paths; a failure is logged
                                // per attachment and the loop continues.
                                if (Attachs[Count] != null)
                                    objChilkatEmail.AddFileAttachment(Attachs[Count].ToString());
                            }
                            catch (Exception exp)
                            {
                                MainUserControl.LogError(CLASS_NAME, "GetMimeContentByPropertywhile adding attachments", exp);
                            }
                        }
                    }
                    MimeContent = objChilkatEmail.GetMime();
                }
            }
            catch (Exception exp)
            {
                MainUserControl.LogError(CLASS_NAME, "GetMimeContentByProperty", exp);
            }
            objChilkatEmail = null;
            // Null is returned when the mail is null or any step outside the attachment loop
            // throws.
            return MimeContent;
        }
        #endregion Functions
    }
}
