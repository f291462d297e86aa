/*
 * Builds the display model for one mail in a preview control. InitViewDetails turns a Mail into a
 * NormalMailViewDetails: it picks a single body form, adds the From, To, Cc, Bcc, Subject,
 * FolderPath and SentOn headers, each with highlight tokens fetched per field through inherited
 * callbacks, and lists the attachments under display names built from their file names. It also
 * attaches the tag list when enabled. The MailControl_Event methods serve later requests from the
 * control by passing them to the inherited request callbacks. Every failure is logged through
 * MainUserControl.LogError and swallowed, so callers receive null, an empty array or partly filled
 * details instead of an exception.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using TORTEZA.SysMessagingItems;
using System.Collections;
using SelriVel.UI.MailPreview;
using System.Windows.Forms;
using System.IO;
using System.Drawing;

namespace GalneVan.Widgets.BriroNex.TabPages.Presenter
{
    /// <summary>
    /// Presenter to handle mail view
    /// </summary>
    internal class NormalMailViewPresenter : MailViewPresenter
    {
        /// <summary>
        /// Starts as a fixed name so the constructor's catch has something to log; the constructor
        /// then replaces it with the runtime type name, which gives a subclass its own name in the
        /// logs.
        /// </summary>
        string CLASS_NAME = "NormalMailViewPresenter";
        /// <summary>
        /// Used by AddAttachments as the file name when an attachment has neither a FileName nor a
        /// DisplayName.
        /// </summary>
        string m_defaultFileName = "Untitled";
        public NormalMailViewPresenter()
            : base()
        {
            try
            {
                // GetType().Name reports the most derived type, so for this class the value stays
                // "NormalMailViewPresenter".
                CLASS_NAME = this.GetType().Name;
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "Constructor", ex);
            }
        }

        /// <summary>
        /// Returns normal mail view details
        /// </summary>
        /// <param name="p_objectToView">Mail object which has to be viewd</param>
        /// <returns>Mail view details object</returns>
        internal override object InitViewDetails(object p_objectToView)
        {
            // Stays null until the argument is confirmed to be a Mail, so a non-Mail input returns
            // null and never returns an empty details object.
            NormalMailViewDetails viewDetails = null;
            ArrayList attachmentsArrayList = null;
            string content = null;
            try
            {
                #region Validate objct

                //Validate object
                if (!(p_objectToView is Mail))
                {
                    //Return as is invalid
                    return viewDetails;
                }
                //Type cast as mail
                Mail mailToProcess = (Mail)p_objectToView;

                //Validate
                if (mailToProcess == null)
                {
                    //Return as is invalid
                    return viewDetails;
                }
                #endregion

                #region Create view details

                //Create view details
                viewDetails = new NormalMailViewDetails();

               
                #endregion

                //Post processing for HTML body
                    content = ProcessHTMLBody(mailToProcess);
                //Get tokens
                Dictionary<string, HighlightTokens[]> Tokens = m_OnGetHighlightTokens();

                //Get content from the mail objects
                //Content could be HTML or text or rich text
                //Compare with the HTML one
                if (!string.IsNullOrEmpty(content))
                {
                    // The body sources are tried in the fixed order HTML, RTF, plain Body,
                    // BodyPrefix. Each later branch runs only while content is still empty, so at
                    // most one body is added. The HTML body is added with a null token array,
                    // while the other three receive the merged "Body" tokens.
                    viewDetails.AddBodyDetails(content, MailControl.BodyType.Html, null);
                }

                //Support for RTF Body
                if (!string.IsNullOrEmpty(mailToProcess.RTFBody) && string.IsNullOrEmpty(content))
                {
                    //Check if the RTF is really a valid RTF
                     RichTextBox oRichTextBox = new RichTextBox();
                    // Assigning to Rtf makes the RichTextBox parse the string. The stored RTF is
                    // used only if that parse yields some visible text, so RTF with no text falls
                    // through to the plain-text branches.
                    oRichTextBox.Rtf = mailToProcess.RTFBody;
                    if (!string.IsNullOrEmpty(oRichTextBox.Text))
                    {
                        //Set the content
                        content = mailToProcess.RTFBody;
                        //Add body ojbect to view details
                        viewDetails.AddBodyDetails(content, MailControl.BodyType.Rtf, GetToken(Tokens, "Body"));
                    }
                }

                //Compare with the plain text one
                if (!string.IsNullOrEmpty(mailToProcess.Body) && string.IsNullOrEmpty(content))
                {
                    // This is reached only when neither the processed HTML nor the RTF produced
                    // content.
                    content = mailToProcess.Body;
                    //Add to view details
                    viewDetails.AddBodyDetails(content, MailControl.BodyType.PlainText, GetToken(Tokens, "Body"));
                }

                //Compare with the BodyPrefix plain text one
                if (!string.IsNullOrEmpty(mailToProcess.BodyPrefix) && string.IsNullOrEmpty(content))
                {
                    // BodyPrefix is the last fallback. If it is also empty, the details carry no
                    // body entry at all.
                    content = mailToProcess.BodyPrefix;
                    //Add to view details
                    viewDetails.AddBodyDetails(content, MailControl.BodyType.PlainText, GetToken(Tokens, "Body"));
                }

                string sendName = null;
                //From sender email
                if (!string.IsNullOrEmpty(mailToProcess.SenderEmailAddress) && !string.IsNullOrEmpty(mailToProcess.SenderName) && mailToProcess.SenderEmailAddress.Contains("@"))
                {
                    sendName = mailToProcess.SenderName + "<" + mailToProcess.SenderEmailAddress + ">";
                }
                else if (!string.IsNullOrEmpty(mailToProcess.SenderEmailAddress) && string.IsNullOrEmpty(mailToProcess.SenderName))
                {
                    sendName = mailToProcess.SenderEmailAddress;
                }
                else
                {
                    sendName = mailToProcess.SenderName;
                }
                // content is reused from here as the value of each header field in turn. Headers
                // are added even when their value is null or empty.
                content = sendName;
                // The token lookup key for the From line is "SenderEmailAddress", not "From". The
                // tokens are requested for the composed sender string, not the raw address.
                viewDetails.AddHeaderDetails(MailControl.AttributeName.From, content, m_onGetHighlightingTokesForField("SenderEmailAddress", content));
                //To
                content = mailToProcess.To;
                viewDetails.AddHeaderDetails(MailControl.AttributeName.To, content, m_onGetHighlightingTokesForField("To", content));
                //Cc
                content = mailToProcess.CC;
                viewDetails.AddHeaderDetails(MailControl.AttributeName.Cc, content, m_onGetHighlightingTokesForField("CC", content));
                //Bcc
                content = mailToProcess.BCC;
                viewDetails.AddHeaderDetails(MailControl.AttributeName.Bcc, content, m_onGetHighlightingTokesForField("BCC", content));
                //Subject
                content = mailToProcess.Subject;
                viewDetails.AddHeaderDetails(MailControl.AttributeName.Subject, content, m_onGetHighlightingTokesForField("Subject", content));
                //FolderPath
                content = mailToProcess.FolderPath;
                viewDetails.AddHeaderDetails(MailControl.AttributeName.FolderPath, content, m_onGetHighlightingTokesForField("FolderPath", content));
                //Sent on
                if (mailToProcess.SentOn != DateTime.MinValue)
                {
                    //Set sent on as content
                    content = mailToProcess.SentOn.ToString();
                }
                else
                {
                    //Recived date time
                    content = mailToProcess.ReceivedDateTime.ToString();
                }
                //Add it to viewDetails
                viewDetails.AddHeaderDetails(MailControl.AttributeName.SentOn, content, m_onGetHighlightingTokesForField("SentOn", content));

                #region Attachments

                //Get attachments from mail
                attachmentsArrayList = mailToProcess.Attachments;

                #region Add to view details

                //Add it to view details
                try
                {
                    //Add the entire attachment collection at one go
                    AddAttachments(attachmentsArrayList, ref viewDetails);
                }
                catch (Exception ex)
                {
                    // This inner catch lets an attachment-list failure skip only the attachments.
                    // The headers and body already added, and the tag list step that follows, are
                    // kept.
                    MainUserControl.LogError(CLASS_NAME, "InitViewDetails error while copying attachments list.", ex);
                }
                finally
                {
                    attachmentsArrayList = null;
                }
                #endregion End of add to view details

                #endregion End of attachments

                #region Show Tag List

                // The tag list and mail id are copied only when the static
                // MessageClass.ShowTagListInContrl switch is on and the mail actually has a tag
                // list.
                if (MessageClass.ShowTagListInContrl && mailToProcess.m_TagList != null)
                {
                    //Set tag list
                    viewDetails.m_List = mailToProcess.m_TagList;
                    //Set object id
                    viewDetails.m_objMailID = mailToProcess.m_objMailID;
                }
                #endregion

                //Return view details
                return viewDetails;
            }
            catch (Exception exc)
            {
                // Any exception from the steps above ends up here. Execution then continues to the
                // final return, which returns whatever viewDetails held at that point. That is
                // null if the failure came before it was created, and otherwise a partly filled
                // object.
                MainUserControl.LogError(CLASS_NAME, "InitViewDetails", exc);
            }
            finally
            {
                // Clearing the parameter and local only drops this method's references; the
                // caller's Mail object is not touched.
                p_objectToView = null;
                attachmentsArrayList = null;
            }
            return viewDetails;
        }


        /// <summary>
        /// Merges highlight tokens for one field. All tokens under the empty key are added first as
        /// they stand. The tokens under p_tokenName are then appended, skipping any that
        /// CheckIfTokenAlreadyExists matches. For example, common tokens [A] and field tokens [A',
        /// B], where A' equals A, give [A, B]. A null dictionary or a missing key gives an empty
        /// array, never null.
        /// </summary>
        private HighlightTokens[] GetToken(Dictionary<string, HighlightTokens[]> p_highlightTokens, string p_tokenName)
        {
            // Created before the try so that a failure part way through still returns the tokens
            // gathered so far.
            List<HighlightTokens> TokenList = new List<HighlightTokens>();
            try
            {
                if (p_highlightTokens != null)
                {
                    //Get common tokens
                    if (p_highlightTokens.ContainsKey(""))
                    { 
                        //Add the tokens
                        TokenList.AddRange(p_highlightTokens[""]);
                    }
                    //Get body tokens
                    if (p_highlightTokens.ContainsKey(p_tokenName))
                    {
                        //Get tokens for the requested object
                        HighlightTokens[] fieldTokens = p_highlightTokens[p_tokenName];

                        //Process
                        if (fieldTokens != null && fieldTokens.Length > 0)
                        {
                            //Loop and add to the list
                            foreach (HighlightTokens token in fieldTokens)
                            {
                                //check if the token already exists
                                if (!CheckIfTokenAlreadyExists(TokenList, token))
                                {
                                    //Add the tokens
                                    TokenList.Add(token);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "GetToken", ex);
            }
            finally
            {
                p_highlightTokens = null;
                p_tokenName = null;
            }

            //Return 
            return TokenList.ToArray();
        }

        /// <summary>
        /// Check if the token alreadt exists.
        /// </summary>
        /// <param name="Tokens"></param>
        /// <param name="token"></param>
        /// <returns></returns>
        private bool CheckIfTokenAlreadyExists(List<HighlightTokens> Tokens, HighlightTokens token)
        {
            // Two tokens count as the same when color, search mode and value are equal under ==,
            // and their regex templates are either equal or are the Email and EmailAddress pair,
            // in either order. An empty list or a null token returns false, so the first token is
            // always added.
            bool Exists = false;
            try
            {
                if (Tokens != null && Tokens.Count > 0 && token != null)
                {
                    //Check if exists
                    //Check the equality for all the members
                    foreach (HighlightTokens existing in Tokens)
                    {
                        //Check equality
                        if (existing.objColor == token.objColor && existing.objSearchMode == token.objSearchMode && existing.value == token.value)
                        {
                            // An exact template match is checked first. The Email/EmailAddress
                            // test below is reached only when the templates differ.
                            if (existing.objRegexTemplate == token.objRegexTemplate)
                            {
                                Exists = true;
                                break;
                            }

                            // Without this check, an Email token and an EmailAddress token with
                            // the same value and color would both be added and highlight the same
                            // text twice.
                            if (existing.objRegexTemplate == RegularExpressionTemplate.Email && token.objRegexTemplate == RegularExpressionTemplate.EmailAddress
                                || existing.objRegexTemplate == RegularExpressionTemplate.EmailAddress && token.objRegexTemplate == RegularExpressionTemplate.Email)
                            {
                                Exists = true;
                                break;
                            }
                        }

                    }
                }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "CheckIfTokenAlreadyExists", ex);
            }

            return Exists;
        }

        /// <summary>
        /// Interim method to return the attachment to the control
        /// Because the attachment dervied from attachmentbase is not the same one
        /// 
        /// This method helps to overcome it
        /// </summary>
        /// <param name="p_selectedAttachmentTag"></param>
        /// <returns></returns>
        internal byte[] MailControl_EventGetSelectedAttachmentData(object p_selectedAttachmentTag)
        {
            //Returned 
            Attachment requestedAttachment = null;
            // Returns the raw bytes of the attachment identified by the control's tag. The item is
            // fetched through m_OnRequestItem. If the returned item is not an Attachment, the cast
            // throws, the error is logged and null is returned. Null is also returned when no
            // handler answers or the attachment has no byte array.
            byte[] returnAttachment = null;
            try
            {
                // The returned object is cast directly. Any non-null value that is not an
                // Attachment goes to the catch.
                requestedAttachment = (Attachment)m_OnRequestItem(p_selectedAttachmentTag);
                if (requestedAttachment != null && requestedAttachment.AsArray != null)
                {
                    //Take the ata array and return
                    returnAttachment = requestedAttachment.AsArray;
                }
            }
            catch (Exception exc)
            {
                MainUserControl.LogError(CLASS_NAME, "MailControl_EventGetSelectedAttachmentData", exc);
            }
            finally
            {
                p_selectedAttachmentTag = null;
                requestedAttachment = null;
            }
            return returnAttachment;
        }

        /// <summary>
        /// Unlike the byte-array method above, this returns the whole Attachment for previewing
        /// without checking its contents. It is null when the lookup fails or the cast throws.
        /// </summary>
        internal object MailControl_EventGetPreviewData(object p_selectedAttachmentTag)
        {
            //Return the selected attachment
            Attachment attachmentToReturn = null;
            try
            {
                //Typecast
                attachmentToReturn = (Attachment)m_OnRequestItem(p_selectedAttachmentTag);
            }
            catch (Exception exc)
            {
                MainUserControl.LogError(CLASS_NAME, "MailControl_EventGetPreviewData", exc);
            }

            return attachmentToReturn;
        }

        /// <summary>
        /// Forwards a tag-description request for one mail id to the inherited
        /// m_OnRequestTagDescription. It returns null when that request yields nothing or throws.
        /// </summary>
        internal Dictionary<string, string> MailControl_EventGetTagDescription(string TagName, object MailID)
        {
            try
            {
                return m_OnRequestTagDescription(TagName, MailID);
            }
            catch (Exception exc)
            {
                MainUserControl.LogError(CLASS_NAME, "MailControl_EventGetTagDescription", exc);
            }

            return null;
        }

        /// <summary>
        /// Process the attachments
        /// </summary>
        /// <param name="p_attachmentsArrayList"></param>
        /// <param name="p_viewDetails"></param>
        private void AddAttachments(ArrayList p_attachmentsArrayList, ref NormalMailViewDetails p_viewDetails)
        {
            // Holds the attachment being processed and is set back to null after each successful
            // add. A failed item is logged and skipped by the inner catch, so one bad entry does
            // not stop the rest of the list.
            Attachment attachment = null;
            try
            {
                //Validate
                if (p_attachmentsArrayList != null && p_attachmentsArrayList.Count > 0)
                {
                    //loop and add to the attachmentCollection
                    for (int loop = 0; loop < p_attachmentsArrayList.Count; loop++)
                    {
                        // The try sits inside the loop so that a cast or naming error affects only
                        // the current index.
                        try
                        {
                            if (p_attachmentsArrayList[loop] != null)
                            {
                                // The FileName fallback chain is FileName, then DisplayName, then
                                // "Untitled". It writes back into the Attachment object itself, so
                                // the mail's attachment keeps the substituted and null-trimmed
                                // name after this call.
                                string displayName = null;
                                //Typecast
                                attachment = (Attachment)p_attachmentsArrayList[loop];

                                //Validate attachment name
                                if (string.IsNullOrEmpty(attachment.FileName))
                                {
                                    //Validate display name
                                    if (string.IsNullOrEmpty(attachment.DisplayName))
                                    {
                                        //Set the default one only
                                        attachment.FileName = m_defaultFileName;
                                    }
                                    else
                                    {
                                        //Set the display name as filename
                                        attachment.FileName = attachment.DisplayName;
                                    }
                                }
                                //Trim trailing null characters from the file name
                                attachment.FileName = attachment.FileName.TrimEnd('\0');
                                //check if it sembeded
                                if (attachment.IsEmbeded)
                                {
                                    //Process embeded object
                                    string attachName = attachment.FileName;
                                    // Embedded items: characters from Path.GetInvalidFileNameChars
                                    // become '_'. For example, "Re: hi" becomes "Re_ hi". With no
                                    // Extension, an item that has no byte array and whose embedded
                                    // message is not a Mail keeps that name. Otherwise ".eml" is
                                    // appended unless the name already ends in ".eml" or ".msg"
                                    // (ignoring case), so "Re_ hi" becomes "Re_ hi.eml". The
                                    // Extension test here also ignores case.
                                    attachName = RemoveInvalidCharsFromFileName(attachName);
                                    //Check if extension exists to process
                                    if (string.IsNullOrEmpty(attachment.Extension))
                                    {
                                        //Validate if it is a mail or a MSG
                                        if (attachment.AsArray == null && attachment.EmbeddedMessage != null
                                            && !(attachment.EmbeddedMessage is Mail))
                                        {
                                            //Take as it is
                                            displayName = attachName;
                                        }
                                        else if (!attachName.ToLower().EndsWith(".eml") && !attachName.ToLower().EndsWith(".msg"))
                                        {
                                            //Add Default extension
                                            displayName = attachName + ".eml";
                                        }
                                        else
                                        {
                                            //Was already processed
                                            displayName = attachName;
                                        }
                                    }
                                    else if (attachName.ToLower().EndsWith(attachment.Extension.ToLower()))
                                    {
                                        //Was already processed
                                        displayName = attachName;
                                    }
                                    else
                                    {
                                        // The extension is appended verbatim, so it is expected to
                                        // include its leading dot. For example, "photo" with
                                        // ".jpg" becomes "photo.jpg".
                                        displayName = attachName + attachment.Extension;
                                    }
                                }
                                else
                                {
                                    //Process Normal Ond
                                    displayName = attachment.FileName;
                                    // In this branch the extension test compares the unsanitized
                                    // FileName with a case-sensitive EndsWith. So "Report.PDF"
                                    // with the extension ".pdf" becomes "Report.PDF.pdf", while
                                    // "report.pdf" stays unchanged.
                                    displayName = RemoveInvalidCharsFromFileName(displayName);
                                    //Append the extension
                                    if (!string.IsNullOrEmpty(attachment.Extension) && !attachment.FileName.EndsWith(attachment.Extension))
                                    {
                                        displayName = displayName + attachment.Extension;
                                    }
                                }


                                //Add iy to view details
                                p_viewDetails.AddAttachmentDetails(displayName, attachment.Attachment_ID, false, Color.Empty);
                                //Nullify
                                attachment = null;
                            }
                        }
                        catch (Exception ex)
                        {
                            // The error is logged per attachment, and the loop continues with the
                            // next index.
                            MainUserControl.LogError(CLASS_NAME, "AddAttachments, While adding attahments-for", ex);
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                MainUserControl.LogError(CLASS_NAME, "AddAttachments", exc);
            }
            finally
            {
                p_attachmentsArrayList = null;
            }
        }

    
    }

}
