/*
 * Builds the list of labelled mail properties shown in a property grid. InitViewDetails turns a
 * Mail into a CustomPropertyGridClass holding one CustomProperty per value, each with a localized
 * name, category caption and description fetched from ResourceFetcher, followed by one entry per
 * internet header value. Small helpers turn the deleted and unread flags, attachment presence and
 * the importance number into the "Yes", "No", "Low", "Normal" or "High" text the grid shows. When
 * the mail has no HTML string, GetHtmlBodyFromByteArr decodes the raw HTML bytes, choosing the
 * encoding through getEncodingFromHtmlStr. Errors are logged rather than thrown.
 */
using System;
using System.Collections;
using TORTEZA.SysMessagingItems;
using System.Collections.Generic;

namespace GalneVan.Widgets.BriroNex.TabPages.Presenter
{
    /// <summary>
    /// Presenter class for the mail property tab control
    /// </summary>
    internal class MailPropertyViewPresenter : ViewPresenter
    {
        #region Variables

        private string CLASS_NAME = "MailPropertyViewPresenter";

        #endregion

        #region Constructor

        public MailPropertyViewPresenter()
        {
            try
            {
                // Switches log entries to the runtime type name, so a subclass logs under its own
                // name.
                CLASS_NAME = this.GetType().Name;
            }
            catch (Exception exp)
            {
                MainUserControl.LogError(CLASS_NAME, "Constructor", exp);
            }
        }

        #endregion Constructor

        #region Functions

        /// <summary>
        /// Returns null when the argument is null, since the grid is only created inside the null
        /// check. Because the finally block leaves objPropGridClass alone, an exception partway
        /// through is logged and the properties added so far are still returned. Entries appear in
        /// the order they are added: additional info, dates, message flags, recipients, the
        /// represented sender, sender details, subject, body details, then internet headers.
        /// </summary>
        internal override object InitViewDetails(object p_objectToView)
        {
            TORTEZA.SysMessagingItems.Mail objMail = null;
            string strAdditionalInfoGrpCaption = "";
            string strAdditionalInfoGrpDesc = "";
            CustomProperty objCustomProperty = null;
            CustomPropertyGridClass objPropGridClass = null;

            try
            {
                // A non-Mail argument throws InvalidCastException, caught below, and null is
                // returned.
                objMail = (TORTEZA.SysMessagingItems.Mail)p_objectToView;

                if (objMail != null)
                {
                    objPropGridClass = new CustomPropertyGridClass();

                    //Add additional groups
                    string name = ResourceFetcher.GetString("MAILLIST_PROPERTY_MSGHEADERID");
                    // Each block below follows the same pattern: look up the name, category and
                    // description keys, build one CustomProperty and add it to the grid.
                    strAdditionalInfoGrpCaption = ResourceFetcher.GetString("MAILLIST_PROPERTYCATEGORY_ADDITIONAL_INFO");
                    strAdditionalInfoGrpDesc = ResourceFetcher.GetString("MAILLIST_PROPERTYDESCRIPTION_MSGHEADERID");
                    // Every entry passes the same two true flags; only the name, value, category
                    // caption and description differ from one property to the next.
                    objCustomProperty = new CustomProperty(name, objMail.InternetMessageID, true, true, strAdditionalInfoGrpCaption, strAdditionalInfoGrpDesc);
                    objPropGridClass.Add(objCustomProperty);

                    name = ResourceFetcher.GetString("MAILLIST_PROPERTY_MSGCLASS");
                    strAdditionalInfoGrpCaption = ResourceFetcher.GetString("MAILLIST_PROPERTYCATEGORY_ADDITIONAL_INFO");
                    strAdditionalInfoGrpDesc = ResourceFetcher.GetString("MAILLIST_PROPERTYDESCRIPTION_MSGCLASS");
                    objCustomProperty = new CustomProperty(name, objMail.MessageClass, true, true, strAdditionalInfoGrpCaption, strAdditionalInfoGrpDesc);
                    objPropGridClass.Add(objCustomProperty);

                    name = ResourceFetcher.GetString("MAILLIST_PROPERTY_MSGSIZE");
                    strAdditionalInfoGrpCaption = ResourceFetcher.GetString("MAILLIST_PROPERTYCATEGORY_ADDITIONAL_INFO");
                    strAdditionalInfoGrpDesc = ResourceFetcher.GetString("MAILLIST_PROPERTYDESCRIPTION_MSGSIZE");
                    // Size is turned into text with Convert.ToString, so the grid shows the plain
                    // number.
                    objCustomProperty = new CustomProperty(name, Convert.ToString(objMail.Size), true, true, strAdditionalInfoGrpCaption, strAdditionalInfoGrpDesc);
                    objPropGridClass.Add(objCustomProperty);

                    name = ResourceFetcher.GetString("MAILLIST_PROPERTY_MD5");
                    strAdditionalInfoGrpCaption = ResourceFetcher.GetString("MAILLIST_PROPERTYCATEGORY_ADDITIONAL_INFO");
                    strAdditionalInfoGrpDesc = ResourceFetcher.GetString("MAILLIST_PROPERTYDESCRIPTION_MD5");
                    objCustomProperty = new CustomProperty(name, objMail.MD5, true, true, strAdditionalInfoGrpCaption, strAdditionalInfoGrpDesc);
                    objPropGridClass.Add(objCustomProperty);

                    // The SHA1 row is left out entirely when the mail has no SHA1 value, while the
                    // MD5 row above is added even when its value is empty.
                    if (!string.IsNullOrEmpty(objMail.SHA1))
                    {
                        name = ResourceFetcher.GetString("MAILLIST_PROPERTY_SHA1");
                        strAdditionalInfoGrpCaption = ResourceFetcher.GetString("MAILLIST_PROPERTYCATEGORY_ADDITIONAL_INFO");
                        strAdditionalInfoGrpDesc = ResourceFetcher.GetString("MAILLIST_PROPERTYDESCRIPTION_SHA1");
                        objCustomProperty = new CustomProperty(name, objMail.SHA1, true, true, strAdditionalInfoGrpCaption, strAdditionalInfoGrpDesc);
                        objPropGridClass.Add(objCustomProperty);
                    }

                    name = ResourceFetcher.GetString("MAILLIST_PROPERTY_RECEIVED");
                    strAdditionalInfoGrpCaption = ResourceFetcher.GetString("MAILLIST_PROPERTYCATEGORY_DATES");
                    strAdditionalInfoGrpDesc = ResourceFetcher.GetString("MAILLIST_PROPERTYDESCRIPTION_RECEIVED");
                    // Dates are formatted by Convert.ToString with the current culture's default
                    // date and time pattern.
                    objCustomProperty = new CustomProperty(name, Convert.ToString(objMail.ReceivedDateTime), true, true, strAdditionalInfoGrpCaption, strAdditionalInfoGrpDesc);
                    objPropGridClass.Add(objCustomProperty);

                    name = ResourceFetcher.GetString("MAILLIST_PROPERTY_SENT");
                    strAdditionalInfoGrpCaption = ResourceFetcher.GetString("MAILLIST_PROPERTYCATEGORY_DATES");
                    strAdditionalInfoGrpDesc = ResourceFetcher.GetString("MAILLIST_PROPERTYDESCRIPTION_SENT");
                    objCustomProperty = new CustomProperty(name, Convert.ToString(objMail.SentOn), true, true, strAdditionalInfoGrpCaption, strAdditionalInfoGrpDesc);
                    objPropGridClass.Add(objCustomProperty);

                    name = ResourceFetcher.GetString("MAILLIST_PROPERTY_DELETED");
                    strAdditionalInfoGrpCaption = ResourceFetcher.GetString("MAILLIST_PROPERTYCATEGORY_MSGFLAG");
                    strAdditionalInfoGrpDesc = ResourceFetcher.GetString("MAILLIST_PROPERTYDESCRIPTION_DELETED");
                    // IsMailDeleted and the other flag helpers return text rather than booleans,
                    // so the grid shows Yes or No.
                    objCustomProperty = new CustomProperty(name, IsMailDeleted(objMail), true, true, strAdditionalInfoGrpCaption, strAdditionalInfoGrpDesc);
                    objPropGridClass.Add(objCustomProperty);

                    name = ResourceFetcher.GetString("MAILLIST_PROPERTY_ENCRYPTED");
                    strAdditionalInfoGrpCaption = ResourceFetcher.GetString("MAILLIST_PROPERTYCATEGORY_MSGFLAG");
                    strAdditionalInfoGrpDesc = ResourceFetcher.GetString("MAILLIST_PROPERTYDESCRIPTION_ENCRYPTED");
                    objCustomProperty = new CustomProperty(name, string.Empty, true, true, strAdditionalInfoGrpCaption, strAdditionalInfoGrpDesc);
                    objPropGridClass.Add(objCustomProperty);

                    name = ResourceFetcher.GetString("MAILLIST_PROPERTY_HASATTACHMENT");
                    strAdditionalInfoGrpCaption = ResourceFetcher.GetString("MAILLIST_PROPERTYCATEGORY_MSGFLAG");
                    strAdditionalInfoGrpDesc = ResourceFetcher.GetString("MAILLIST_PROPERTYDESCRIPTION_HASATTACHMENT");
                    // HasAttachments looks only at the Attachments list of the mail.
                    objCustomProperty = new CustomProperty(name, HasAttachments(objMail), true, true, strAdditionalInfoGrpCaption, strAdditionalInfoGrpDesc);
                    objPropGridClass.Add(objCustomProperty);

                    name = ResourceFetcher.GetString("MAILLIST_PROPERTY_IMPOERTANCE");
                    strAdditionalInfoGrpCaption = ResourceFetcher.GetString("MAILLIST_PROPERTYCATEGORY_MSGFLAG");
                    strAdditionalInfoGrpDesc = ResourceFetcher.GetString("MAILLIST_PROPERTYDESCRIPTION_IMPORTANCE");
                    // Importance goes through GetImportanceString, so numbers outside 0 to 2 show
                    // as an empty value.
                    objCustomProperty = new CustomProperty(name, GetImportanceString(objMail.Importance), true, true, strAdditionalInfoGrpCaption, strAdditionalInfoGrpDesc);
                    objPropGridClass.Add(objCustomProperty);

                    name = ResourceFetcher.GetString("MAILLIST_PROPERTY_READ");
                    strAdditionalInfoGrpCaption = ResourceFetcher.GetString("MAILLIST_PROPERTYCATEGORY_MSGFLAG");
                    strAdditionalInfoGrpDesc = ResourceFetcher.GetString("MAILLIST_PROPERTYDESCRIPTION_READ");
                    // IsMailRead inverts UnRead, so an unread mail shows No here.
                    objCustomProperty = new CustomProperty(name, IsMailRead(objMail), true, true, strAdditionalInfoGrpCaption, strAdditionalInfoGrpDesc);
                    objPropGridClass.Add(objCustomProperty);

                    name = ResourceFetcher.GetString("MAILLIST_PROPERTY_TO");
                    strAdditionalInfoGrpCaption = ResourceFetcher.GetString("MAILLIST_PROPERTYCATEGORY_RECEPIENTS");
                    strAdditionalInfoGrpDesc = ResourceFetcher.GetString("MAILLIST_PROPERTYDESCRIPTION_TO");
                    // To is shown as one string, exactly as stored on the mail.
                    objCustomProperty = new CustomProperty(name, objMail.To, true, true, strAdditionalInfoGrpCaption, strAdditionalInfoGrpDesc);
                    objPropGridClass.Add(objCustomProperty);

                    name = ResourceFetcher.GetString("MAILLIST_PROPERTY_EMAIL");
                    strAdditionalInfoGrpCaption = ResourceFetcher.GetString("MAILLIST_PROPERTYCATEGORY_REPRESENTSENDER");
                    strAdditionalInfoGrpDesc = ResourceFetcher.GetString("MAILLIST_PROPERTYDESCRIPTION_EMAIL");
                    // The sender address and name are added twice, once under the
                    // represented-sender category and again under sender details below.
                    objCustomProperty = new CustomProperty(name, objMail.SenderEmailAddress, true, true, strAdditionalInfoGrpCaption, strAdditionalInfoGrpDesc);
                    objPropGridClass.Add(objCustomProperty);

                    name = ResourceFetcher.GetString("MAILLIST_PROPERTY_NAME");
                    strAdditionalInfoGrpCaption = ResourceFetcher.GetString("MAILLIST_PROPERTYCATEGORY_REPRESENTSENDER");
                    strAdditionalInfoGrpDesc = ResourceFetcher.GetString("MAILLIST_PROPERTYDESCRIPTION_NAME");
                    objCustomProperty = new CustomProperty(name, objMail.SenderName, true, true, strAdditionalInfoGrpCaption, strAdditionalInfoGrpDesc);
                    objPropGridClass.Add(objCustomProperty);

                    name = ResourceFetcher.GetString("MAILLIST_PROPERTY_FROM");
                    strAdditionalInfoGrpCaption = ResourceFetcher.GetString("MAILLIST_PROPERTYCATEGORY_SENDERDETAIL");
                    strAdditionalInfoGrpDesc = ResourceFetcher.GetString("MAILLIST_PROPERTYDESCRIPTION_FROM");
                    objCustomProperty = new CustomProperty(name, objMail.SenderEmailAddress, true, true, strAdditionalInfoGrpCaption, strAdditionalInfoGrpDesc);
                    objPropGridClass.Add(objCustomProperty);

                    name = ResourceFetcher.GetString("MAILLIST_PROPERTY_NAME");
                    strAdditionalInfoGrpCaption = ResourceFetcher.GetString("MAILLIST_PROPERTYCATEGORY_SENDERDETAIL");
                    strAdditionalInfoGrpDesc = ResourceFetcher.GetString("MAILLIST_PROPERTYDESCRIPTION_NAME");
                    objCustomProperty = new CustomProperty(name, objMail.SenderName, true, true, strAdditionalInfoGrpCaption, strAdditionalInfoGrpDesc);
                    objPropGridClass.Add(objCustomProperty);

                    name = ResourceFetcher.GetString("MAILLIST_PROPERTY_ADDRESSTYPE");
                    strAdditionalInfoGrpCaption = ResourceFetcher.GetString("MAILLIST_PROPERTYCATEGORY_SENDERDETAIL");
                    strAdditionalInfoGrpDesc = ResourceFetcher.GetString("MAILLIST_PROPERTYDESCRIPTION_ADDRESSTYPE");
                    // SenderEmailType is shown as stored, with no mapping.
                    objCustomProperty = new CustomProperty(name, objMail.SenderEmailType, true, true, strAdditionalInfoGrpCaption, strAdditionalInfoGrpDesc);
                    objPropGridClass.Add(objCustomProperty);

                    name = ResourceFetcher.GetString("MAILLIST_PROPERTY_EMAIL");
                    strAdditionalInfoGrpCaption = ResourceFetcher.GetString("MAILLIST_PROPERTYCATEGORY_SENDERDETAIL");
                    strAdditionalInfoGrpDesc = ResourceFetcher.GetString("MAILLIST_PROPERTYDESCRIPTION_EMAIL");
                    objCustomProperty = new CustomProperty(name, objMail.SenderEmailAddress, true, true, strAdditionalInfoGrpCaption, strAdditionalInfoGrpDesc);
                    objPropGridClass.Add(objCustomProperty);

                    name = ResourceFetcher.GetString("MAILLIST_PROPERTY_SUBJECT");
                    strAdditionalInfoGrpCaption = ResourceFetcher.GetString("MAILLIST_PROPERTYCATEGORY_SUBJECT");
                    strAdditionalInfoGrpDesc = ResourceFetcher.GetString("MAILLIST_PROPERTYDESCRIPTION_SUBJECT");
                    objCustomProperty = new CustomProperty(name, objMail.Subject, true, true, strAdditionalInfoGrpCaption, strAdditionalInfoGrpDesc);
                    objPropGridClass.Add(objCustomProperty);

                    name = ResourceFetcher.GetString("MAILLIST_PROPERTY_BODY");
                    strAdditionalInfoGrpCaption = ResourceFetcher.GetString("MAILLIST_PROPERTYCATEGORY_BODYDETAIL");
                    strAdditionalInfoGrpDesc = ResourceFetcher.GetString("MAILLIST_PROPERTYDESCRIPTION_BODY");
                    objCustomProperty = new CustomProperty(name, objMail.Body, true, true, strAdditionalInfoGrpCaption, strAdditionalInfoGrpDesc);
                    objPropGridClass.Add(objCustomProperty);

                    name = ResourceFetcher.GetString("MAILLIST_PROPERTY_RTF");
                    strAdditionalInfoGrpCaption = ResourceFetcher.GetString("MAILLIST_PROPERTYCATEGORY_BODYDETAIL");
                    strAdditionalInfoGrpDesc = ResourceFetcher.GetString("MAILLIST_PROPERTYDESCRIPTION_RTF");
                    objCustomProperty = new CustomProperty(name, objMail.RTFBody, true, true, strAdditionalInfoGrpCaption, strAdditionalInfoGrpDesc);
                    objPropGridClass.Add(objCustomProperty);

                    name = ResourceFetcher.GetString("MAILLIST_PROPERTYDESCRIPTION_HTML");
                    strAdditionalInfoGrpCaption = ResourceFetcher.GetString("MAILLIST_PROPERTYCATEGORY_BODYDETAIL");
                    strAdditionalInfoGrpDesc = ResourceFetcher.GetString("MAILLIST_PROPERTYDESCRIPTION_HTML");
                    // When HTMLBody is null or empty the raw HTML bytes are decoded instead; if
                    // that fails or there are no bytes, the row holds null.
                    string HtmlBody = objMail.HTMLBody;
                    if (string.IsNullOrEmpty(HtmlBody))
                    {
                        HtmlBody = GetHtmlBodyFromByteArr(objMail);
                    }
                    objCustomProperty = new CustomProperty(name, HtmlBody, true, true, strAdditionalInfoGrpCaption, strAdditionalInfoGrpDesc);
                    objPropGridClass.Add(objCustomProperty);

                    // Each header key maps to a list because a header name may occur several times
                    // in one message.
                    Dictionary<string, ArrayList> InternetHeaderProps = objMail.m_dictInternetHeaderProps;
                    // A null or empty header dictionary adds nothing further.
                    if (InternetHeaderProps != null && InternetHeaderProps.Count > 0)
                    {
                        foreach (KeyValuePair<string, ArrayList> objPair in InternetHeaderProps)
                        {
                            ArrayList ValuesList = objPair.Value;
                            // Keys whose list is null or empty are skipped and produce no entry.
                            if (ValuesList != null && ValuesList.Count > 0)
                            {
                                // Repeated headers get numbered names counted over non-null values
                                // only; for example values [a, null, b] under key K give entries
                                // K_1 = a and K_2 = b.
                                if (ValuesList.Count > 1)
                                {
                                    int Count = 0;
                                    for (int i = 0; i < ValuesList.Count; i++)
                                    {
                                        if (ValuesList[i] != null)
                                        {
                                            Count += 1;
                                            // The category text here is a fixed English string,
                                            // not a resource lookup.
                                            objCustomProperty = new CustomProperty(objPair.Key + "_" + Count.ToString(), ValuesList[i], true, true, "Internet Header Details", objPair.Key + "_" + Count.ToString());
                                            objPropGridClass.Add(objCustomProperty);
                                        }
                                    }
                                }
                                else
                                {
                                    // A single value is added under the bare key, and only when
                                    // the grid's Contains check does not already report a matching
                                    // entry; numbered entries above skip that check.
                                    objCustomProperty = new CustomProperty(objPair.Key, objPair.Value[0], true, true, "Internet Header Details", objPair.Key);
                                    if (!objPropGridClass.Contains(objCustomProperty))
                                    {
                                        objPropGridClass.Add(objCustomProperty);
                                    }
                                }
                            }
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
                strAdditionalInfoGrpCaption = null;
                strAdditionalInfoGrpDesc = null;
                objCustomProperty = null;
            }
            return objPropGridClass;
        }

        /// <summary>
        /// Decodes the raw HTML byte array in two passes: a UTF-8 decode only to give
        /// getEncodingFromHtmlStr text to inspect, then a decode of the same bytes with the chosen
        /// encoding. Returns null when the mail or its bytes are null or empty, when no encoding is
        /// chosen, or when an exception such as an unknown charset name is logged.
        /// </summary>
        private string GetHtmlBodyFromByteArr(TORTEZA.SysMessagingItems.Mail objMail)
        {
            string HtmlBody = null;
            System.Text.Encoding enc = null;
            try
            {
                if (objMail != null && objMail.ByteArrHtmlBody != null && objMail.ByteArrHtmlBody.Length > 0)
                {
                    // This text is only inspected for its charset and is discarded afterwards.
                    string content = (new System.Text.UTF8Encoding()).GetString(objMail.ByteArrHtmlBody);
                    enc = getEncodingFromHtmlStr(objMail, content);
                    if (enc != null)
                    {
                        // The bytes are decoded again from scratch, so nothing from the UTF-8 pass
                        // reaches the result.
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
        /// Chooses the encoding by priority: a mail codepage other than -1 and 0 wins, for example
        /// 1252 is passed straight to Encoding.GetEncoding; otherwise a charset from getCharSet
        /// that is blank or contains "unicode" gives UTF-8; otherwise that charset name is looked
        /// up. There is no catch here, so a bad codepage or name throws to the caller, which logs
        /// it.
        /// </summary>
        private System.Text.Encoding getEncodingFromHtmlStr(TORTEZA.SysMessagingItems.Mail objMail, string str)
        {
            System.Text.Encoding enc = null;

            string strMIMECharSet = getCharSet(str);
            if (objMail.InternetCodepage != -1 && objMail.InternetCodepage != 0)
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
            return enc;
        }    

        /// <summary>
        /// Maps IsDeleted through its string form: text equal to "true" ignoring case gives "Yes",
        /// any other text or an empty string gives "No". An empty string is returned only when an
        /// exception is logged.
        /// </summary>
        private string IsMailDeleted(TORTEZA.SysMessagingItems.Mail p_objMail)
        {
            string strDeleted = string.Empty;
            try
            {
                string strIsDeleted = Convert.ToString(p_objMail.IsDeleted);
                if (!string.IsNullOrEmpty(strIsDeleted))
                {
                    if (strIsDeleted.ToLower() == "true")
                    {
                        strDeleted = "Yes";
                    }
                    else
                    {
                        strDeleted = "No";
                    }
                }
                else
                {
                    strDeleted = "No";
                }
            }
            catch (Exception exp)
            {
                MainUserControl.LogError(CLASS_NAME, "IsMailDeleted", exp);
            }
            return strDeleted;
        }

        /// <summary>
        /// Gives "Yes" when the attachment list has at least one entry, even a null one, and "No"
        /// when it is null or empty; a null mail gives an empty string.
        /// </summary>
        private string HasAttachments(TORTEZA.SysMessagingItems.Mail p_objMail)
        {
            string strMailBasicAttachmentTagInfo = string.Empty;
            try
            {
                if (p_objMail != null)
                {
                    ArrayList Attachs = p_objMail.Attachments;
                    if (Attachs != null && Attachs.Count > 0)
                    {
                        strMailBasicAttachmentTagInfo = "Yes";
                    }
                    else
                    {
                        strMailBasicAttachmentTagInfo = "No";
                    }
                }
            }
            catch (Exception exp)
            {
                MainUserControl.LogError(CLASS_NAME, "HasAttachments", exp);
            }
            return strMailBasicAttachmentTagInfo;
        }

        /// <summary>
        /// Reports read state as the opposite of UnRead: text equal to "true" ignoring case gives
        /// "No", anything else gives "Yes". A null mail leaves the result an empty string.
        /// </summary>
        private string IsMailRead(TORTEZA.SysMessagingItems.Mail p_objMail)
        {
            string strMailBasicReadTagInfo = string.Empty;
            try
            {
                if (p_objMail != null)
                {
                    string UnRead = p_objMail.UnRead.ToString();
                    if (!string.IsNullOrEmpty(UnRead))
                    {
                        if (UnRead.ToLower() == "true")
                        {
                            strMailBasicReadTagInfo = "No";
                        }
                        else
                        {
                            strMailBasicReadTagInfo = "Yes";
                        }
                    }
                    else
                    {
                        strMailBasicReadTagInfo = "Yes";
                    }
                }

            }
            catch (Exception exp)
            {
                MainUserControl.LogError(CLASS_NAME, "IsMailRead", exp);
            }
            return strMailBasicReadTagInfo;
        }

        /// <summary>
        /// Maps importance by its decimal text: 0 gives Low, 1 Normal and 2 High; any other number,
        /// such as -1 or 3, falls through the switch and returns an empty string.
        /// </summary>
        internal string GetImportanceString(int p_Importance)
        {
            string importance = string.Empty;
            try
            {
                switch (p_Importance.ToString())
                {
                    case "0":
                        importance = "Low";
                        break;

                    case "1":
                        importance = "Normal";
                        break;

                    case "2":
                        importance = "High";
                        break;
                }
            }
            catch (Exception exp)
            {
                MainUserControl.LogError(CLASS_NAME, "GetImportanceString", exp);
            }
            return importance;
        }

        #endregion Functions
    }
}
