/*
 * Produces the raw MIME text of a mail for display. InitViewDetails first writes the mail to an
 * EML file through the inherited ConvertEmailItemToEml, which also stores the file path on the
 * mail. It then loads that file into a Chilkat email and returns its MIME. If reading the MIME
 * throws, GetMimeContentByProperty rebuilds a Chilkat email from the mail's own fields and
 * attachments instead. Failures are logged and give an empty string or null rather than an
 * exception.
 */
using System;
using TORTEZA.SysMessagingItems;
using System.Collections;
using Chilkat;

namespace GalneVan.Widgets.BriroNex.TabPages.Presenter
{
    /// <summary>
    /// Presenter class for MIME tab control
    /// </summary>
    internal class MIMEViewPresenter : MailViewPresenter
    {
        #region Variables

        private string CLASS_NAME = "HexViewPresenter";

        #endregion

        #region Constructor

        public MIMEViewPresenter()
        {
            try
            {
                // Replaces the default with the runtime type name, used as the source in this
                // class's log entries; the base class logs under its own separate private field.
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
            string strMimeContent = string.Empty;
            Chilkat.Email objChilkatEmail = null;
            TORTEZA.SysMessagingItems.Mail objMail = null;

            try
            {
                // A non-Mail argument throws InvalidCastException here, which the outer catch
                // logs, so the caller gets an empty string.
                objMail = (TORTEZA.SysMessagingItems.Mail)p_objectToView;
                if (objMail != null)
                {
                    ConvertEmailItemToEml(objMail);
                    objChilkatEmail = new Chilkat.Email();
                    // Relies on ConvertEmailItemToEml having just set m_strEMLFilePath to the new
                    // file.
                    objChilkatEmail.LoadEml(objMail.m_strEMLFilePath);
                    try
                    {
                        strMimeContent = objChilkatEmail.GetMime();
                    }
                    catch (Exception)
                    {
                        // This fallback covers only a failing GetMime; errors from conversion or
                        // loading go to the outer catch instead.
                        strMimeContent = GetMimeContentByProperty(objMail);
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
                objChilkatEmail = null;
            }
            return strMimeContent;
        }

        internal string GetMimeContentByProperty(TORTEZA.SysMessagingItems.Mail p_objMail)
        {
            string MimeContent = null;

            try
            {
                if (p_objMail == null)
                {
                    // Thrown only to reach the catch below, so a null mail is logged and null is
                    // returned.
                    throw new Exception("Mail object is null.");
                }

                Chilkat.Email objChilkatEmail = new Chilkat.Email();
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
                            // Each non-null entry's ToString is taken as a file path; a failing
                            // attachment is logged and skipped so the rest are still added.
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
            catch (Exception exp)
            {
                MainUserControl.LogError(CLASS_NAME, "GetMimeContentByProperty", exp);
            }
            return MimeContent;
        }

        #endregion Functions
    }
}
