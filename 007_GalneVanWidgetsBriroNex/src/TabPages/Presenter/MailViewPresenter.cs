/*
 * Shared base for presenters that turn a mail into files for display. ConvertEmailItemToEml writes
 * a mail to an EML file under the application destination path and records that path on the mail,
 * which derived presenters then load with Chilkat. ProcessHTMLBody picks the best available body,
 * wraps plain text in <pre>, clones the mail with only that HTML body, converts the clone to EML
 * and copies it to a .mht file in the preview folder. Helpers that log use this class's own
 * private CLASS_NAME, not the subclass's field.
 */
using System;
using System.IO;
using System.Text;
using TORTEZA.SysMessagingItems;
using TORTEZA.MessagingHelper;
using Chilkat;

namespace GalneVan.Widgets.BriroNex.TabPages.Presenter
{
    /// <summary>
    /// Base presenter class for mail tab controls
    /// </summary>
    internal abstract class MailViewPresenter : ViewPresenter
    {
        /// <summary>
        /// Decodes the bytes to UTF-8 text only so the charset can be read, then decodes them again
        /// with the chosen encoding. Returns null for missing bytes or when no encoding could be
        /// chosen.
        /// </summary>
        protected string GetHtmlBodyFromByteArr(TORTEZA.SysMessagingItems.Mail objMail)
        {
            string HtmlBody = null;
            System.Text.Encoding enc = null;
            try
            {
                if (objMail != null && objMail.ByteArrHtmlBody != null && objMail.ByteArrHtmlBody.Length > 0)
                {
                    string content = (new System.Text.UTF8Encoding()).GetString(objMail.ByteArrHtmlBody);
                    enc = getEncodingFromHtmlStr(objMail, content);
                    if (enc != null)
                    {
                        HtmlBody = enc.GetString(objMail.ByteArrHtmlBody);
                    }
                    content = null;
                }
            }
            catch (Exception exp)
            {
                MainUserControl.LogError(CLASS_NAME, "GetHtmlBody", exp);
            }
            finally
            {
                objMail = null;
                enc = null;
            }
            return HtmlBody;
        }

        /// <summary>
        /// Uses the mail's codepage when it lies in 1 to 65535, otherwise UTF-8 for a blank charset
        /// or one containing "unicode", otherwise the named charset. Any exception, such as an
        /// unknown name, is swallowed and null returned, so callers treat null as no usable
        /// encoding.
        /// </summary>
        private System.Text.Encoding getEncodingFromHtmlStr(TORTEZA.SysMessagingItems.Mail objMail, string str)
        {
            System.Text.Encoding enc = null;

            string strMIMECharSet = getCharSet(str);
            try
            {
                if (objMail.InternetCodepage > 0 && objMail.InternetCodepage <= 65535)
                {
                    enc = System.Text.Encoding.GetEncoding(objMail.InternetCodepage);
                }
                else if (strMIMECharSet.Contains("unicode") || strMIMECharSet.Trim() == "")
                {
                    enc = System.Text.Encoding.GetEncoding("utf-8");
                }
                else
                {
                    enc = System.Text.Encoding.GetEncoding(strMIMECharSet);
                }
            }
            catch (Exception)
            {
            }
            return enc;
        }

        /// <summary>
        /// Replaces each character the platform forbids in file names with '_' and then cuts the
        /// result to 250 characters; for example on Windows "a:b?.eml" becomes "a_b_.eml". The name
        /// must not be null.
        /// </summary>
        public string RemoveInvalidCharsFromFileName(string filename)
        {
            string sanitisedNamePart = filename;

            foreach (char invalidFileNameChar in System.IO.Path.GetInvalidFileNameChars())
            {
                sanitisedNamePart = sanitisedNamePart.Replace(invalidFileNameChar, '_');
            }

            if (sanitisedNamePart.Length > 250)
                sanitisedNamePart = sanitisedNamePart.Substring(0, 250);

            return sanitisedNamePart;
        }

        /// <summary>
        /// Returns the path of the written .mht file, or an empty string when conversion fails or
        /// an exception is logged. The byte-array decode below writes HTMLBody back onto the
        /// caller's mail itself.
        /// </summary>
        protected string ProcessHTMLBody(TORTEZA.SysMessagingItems.Mail p_objMail)
        {
            string strNewMHTFilePath = string.Empty;
            string strHTML_Body = string.Empty;
            TORTEZA.SysMessagingItems.Mail objMail = null;
            try
            {
                //Convert ByteArr Html Body To String
                if (p_objMail.ByteArrHtmlBody != null && p_objMail.ByteArrHtmlBody.Length > 0)
                {
                    p_objMail.HTMLBody = GetHtmlBodyFromByteArr(p_objMail);
                }

                bool HTMLBodyType;
                // HTMLBodyType is true only when the mail's own HTMLBody was used; RTF-derived or
                // plain text leaves it false.
                string HTMLBody = GetHtmlBody(p_objMail, out HTMLBodyType);

                strHTML_Body = m_GetHighlightedHtmlBody(HTMLBody);
                // A null result from highlighting means no markup was produced, so the raw body is
                // used; a text body is HTML-encoded, as it goes into <pre> below.
                if (strHTML_Body == null)
                {
                    //For text body
                    strHTML_Body = HTMLBodyType ? HTMLBody : System.Net.WebUtility.HtmlEncode(HTMLBody);
                }

                if (!HTMLBodyType && !string.IsNullOrEmpty(strHTML_Body))
                {
                    // Wrapping in <pre> keeps the line breaks of a text body when it is rendered
                    // as HTML.
                    strHTML_Body = "<pre>" + strHTML_Body + "</pre>";
                }

                System.Text.Encoding enc = getEncodingFromHtmlStr(p_objMail, strHTML_Body);

                objMail = new TORTEZA.SysMessagingItems.Mail();
                // The edits below go on a clone so the caller's mail keeps its bodies; clearing
                // the EML path makes ConvertEmailItemToEml generate a new GUID file name instead
                // of reusing the original's.
                objMail.Clone(p_objMail);
                objMail.m_strEMLFilePath = null;

                if (!string.IsNullOrEmpty(strHTML_Body))
                {
                    try
                    {
                        // Clearing the other body forms leaves HTMLBody as the only body set on
                        // the clone.
                        objMail.HTMLBody = strHTML_Body;
                        objMail.RTFBody = null;
                        objMail.Body = null;
                        objMail.BodyPrefix = null;
                        objMail.ByteArrHtmlBody = null;
                    }
                    catch (Exception exp)
                    {
                        MainUserControl.LogError(CLASS_NAME, "ProcessHTMLBody, exception while deleting eml file. EMLFilePath = " + p_objMail.m_strEMLFilePath, exp);
                    }
                }

                if (ConvertEmailItemToEml(objMail))
                {
                    // The .mht is written only after a successful conversion, since it is a byte
                    // copy of the EML file.
                    strNewMHTFilePath = SaveHtmlBodyAsMht(objMail);
                }
            }
            catch (Exception exp)
            {
                MainUserControl.LogError(CLASS_NAME, "ProcessHTMLBody", exp);
            }
            finally
            {
                objMail = null;
                p_objMail = null;
                strHTML_Body = null;
            }
            return strNewMHTFilePath;
        }

        internal string GetPlainTextFromRtfScript(string RtfScript)
        {
            string strPlainText = null;
            try
            {
                if (!string.IsNullOrEmpty(RtfScript))
                {
                    // A temporary RichTextBox parses the RTF and its Text property gives the plain
                    // text; invalid RTF throws, which is logged and yields null.
                    using (var tempRTBox = new System.Windows.Forms.RichTextBox())
                    {
                        tempRTBox.Rtf = RtfScript;
                        strPlainText = tempRTBox.Text;
                    }
                }
            }
            catch (Exception exp)
            {
                MainUserControl.LogError(CLASS_NAME, "GetPlainTextFromRtfScript", exp);
            }
            finally
            {
                RtfScript = null;
            }
            return strPlainText;
        }

        /// <summary>
        /// Picks the body in order of preference: HTMLBody, then plain text extracted from RTFBody,
        /// then Body. Returns null for a null mail.
        /// </summary>
        private string GetHtmlBody(TORTEZA.SysMessagingItems.Mail p_Mail, out bool HtmlBodyType)
        {
            HtmlBodyType = false;
            string HtmlBody = null;
            try
            {
                if (p_Mail != null)
                {
                    HtmlBody = null;

                    if (string.IsNullOrEmpty(HtmlBody))
                    {
                        HtmlBody = p_Mail.HTMLBody;
                        if (!string.IsNullOrEmpty(p_Mail.HTMLBody))
                        {
                            HtmlBodyType = true;
                        }
                    }
                    if (string.IsNullOrEmpty(HtmlBody))
                    {
                        HtmlBody = GetPlainTextFromRtfScript(p_Mail.RTFBody);
                    }
                    if (string.IsNullOrEmpty(HtmlBody))
                    {
                        HtmlBody = p_Mail.Body;
                    }
                }
            }
            catch (Exception exp)
            {
                MainUserControl.LogError(CLASS_NAME, "GetHtmlBody", exp);
            }
            return HtmlBody;
        }

        private string AddHtmlTags(string Body)
        {
            string strHTMLBody = null;
            try
            {
                if (!string.IsNullOrEmpty(Body))
                {
                    strHTMLBody = string.Format("<Html><Body>{0}</Body></Html>", Body);
                }
            }
            catch (Exception exp)
            {
                MainUserControl.LogError(CLASS_NAME, "AddHtmlTags", exp);
            }
            return strHTMLBody;
        }

        private string SaveHtmlBodyAsMht(TORTEZA.SysMessagingItems.Mail p_objMail)
        {
            // Fallback name, kept only if building the real path below throws.
            string MhtFilePath = MessageClass.str_AppFilePreviewPath.TrimEnd('\\') + "\\Body.mht";
            byte[] MimeContent = null;

            try
            {
                // The .mht takes the EML file's name stem; for example EML "C:\dest\3f2a.eml" with
                // preview path "C:\prev\" gives "C:\prev\3f2a.mht".
                MhtFilePath = Path.Combine(MessageClass.str_AppFilePreviewPath.TrimEnd('\\'), Path.GetFileNameWithoutExtension(p_objMail.m_strEMLFilePath)) + ".mht";

                MimeContent = File.ReadAllBytes(p_objMail.m_strEMLFilePath);
                File.WriteAllBytes(MhtFilePath, MimeContent);
            }
            catch (Exception exp)
            {
                try
                {
                    // If reading or writing failed, a plain file copy is tried; if that also fails
                    // the first exception is logged. The path is returned either way, whether or
                    // not a file was written.
                    File.Copy(p_objMail.m_strEMLFilePath, MhtFilePath);
                }
                catch (Exception)
                {
                    MainUserControl.LogError(this.CLASS_NAME, "SaveHtmlBodyAsMht[Copy File] ::", exp);
                }
            }
            finally
            {
                p_objMail = null;
                MimeContent = null;
            }
            return MhtFilePath;
        }

        protected bool ConvertEmailItemToEml(TORTEZA.SysMessagingItems.Mail p_objMail)
        {
            MailManipulator objMManip = null;
            string EmlFilePath = string.Empty;
            bool bRetVal = false;

            try
            {
                if (p_objMail != null)
                {
                    // An existing path keeps its file name stem, now placed in the destination
                    // folder; a mail without a path gets a GUID name.
                    string str_EmlFileName = null;

                    if (!string.IsNullOrEmpty(p_objMail.m_strEMLFilePath))
                    {
                        str_EmlFileName = Path.GetFileNameWithoutExtension(p_objMail.m_strEMLFilePath);
                    }
                    else
                    {
                        //Generate Random name
                        str_EmlFileName = Guid.NewGuid().ToString();
                    }

                    objMManip = new MailManipulator();

                    EmlFilePath = Path.Combine(MessageClass.str_AppDestinationPath, str_EmlFileName + ".eml");
                    try
                    {
                        bRetVal = objMManip.convertEmailItemToEml(ref p_objMail, EmlFilePath, MessageClass.str_AppDestinationPath);
                    }
                    catch //May be a empty mail found content with base erro, so calling without optimization
                    {
                        bRetVal = objMManip.convertEmailItemToEml(ref p_objMail, EmlFilePath, MessageClass.str_AppDestinationPath, false);
                    }
                    m_FileCreated(EmlFilePath);
                    // Callers load the EML from m_strEMLFilePath right after this call. The path
                    // is set even when the conversion returned false.
                    p_objMail.m_strEMLFilePath = EmlFilePath;
                }
            }
            catch (Exception exp)
            {
                MainUserControl.LogError(this.CLASS_NAME, "ConvertEmailItemToEml", exp);
            }
            finally
            {
                p_objMail = null;
                objMManip = null;
                EmlFilePath = null;
            }
            return bRetVal;
        }

        #region Variables

        private string CLASS_NAME = "MailViewPresenter";
        #endregion Variables
    }
}
