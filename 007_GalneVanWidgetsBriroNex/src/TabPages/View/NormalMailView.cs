/*
 * Shows a mail's headers, body, attachments and optional tags through a SelriVel MailControl, and
 * answers that control's callbacks by forwarding them to a NormalMailViewPresenter. The
 * constructor configures the MailControl and subscribes three handlers: selected attachment data,
 * preview data and tag descriptions. Each handler casts ObjViewPresenter and returns its answer,
 * or a null or empty result when there is no presenter or the call fails. LoadViewDetails clears
 * the control and refills it from a NormalMailViewDetails, logging any header or attachment that
 * fails and continuing with the rest. Visibility changes go through SetVisibility, which marshals
 * them to the UI thread.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using GalneVan.Widgets.BriroNex.TabPages.Presenter;
using SelriVel.UI.MailPreview;
using GalneVan.Widgets.BriroNex.TabControls;

namespace GalneVan.Widgets.BriroNex.TabPages.View
{
    /// <summary>
    /// Class to display the contents of the MailStub in a human interpretable format.
    /// </summary>
    internal class NormalMailView : ViewUserControl
    {
        #region ------------ PRIVATE MEMBERS --------

        private System.ComponentModel.IContainer components = null;
        private MailControl m_mailControl;
        private bool m_visiblityOfBCC = true;
        private string CLASS_NAME = "NormalMailView";
        #endregion ------------(END)----------

        #region -------- CONSTRUCTOR --------

        /// <summary>
        /// Constructor
        /// </summary>
        public NormalMailView()
        {
            try
            {
                InitializeComponent();
                // The tag-list setting starts from SysPreviewTabControl.ShowTagList, but each load
                // overwrites it from MessageClass.ShowTagListInContrl.
                m_mailControl.ShowTagListInControl = SysPreviewTabControl.ShowTagList;
                m_mailControl.AttachmentTheme = MailControl.AttachmentUITheme.Standard;
                m_mailControl.ShowAttachmentPreviewInControl = MailControl.PreviewAttachmentInControl.ShowSeparateTab;
                m_mailControl.ShowAttachmentPreview = MailControl.PreviewAttachment.PreviewInContol;
                m_mailControl.EventGetSelectedAttachmentData += new MailControl.GetAttachmentData(MailControl_EventGetSelectedAttachmentData);
                m_mailControl.EventGetTagDescription += new MailControl.GetTagDescription(MailControl_EventGetTagDescription);
                // Removing a handler that is not subscribed does nothing, so this pair leaves the
                // preview handler attached exactly once.
                m_mailControl.EventGetPreviewData -= new MailControl.GetPreviewAttacmentData(MailControl_EventGetPreviewData);
                m_mailControl.EventGetPreviewData += new MailControl.GetPreviewAttacmentData(MailControl_EventGetPreviewData);
                m_mailControl.Dock = System.Windows.Forms.DockStyle.Fill;
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "Constructor", ex);
            }
        }
        #endregion ------------(END)----------
        #region ------------ PROPERTIES --------

        /// <summary>
        /// Property to hide the BCC field in the mail header based on the boolean value
        /// </summary>
        public bool Visiblity_MailHeaderBCC
        {
            set
            {
                // Write-only. The value is forwarded to the MailControl, and ignored if the
                // control was never created.
                if (m_mailControl != null)
                {
                    m_mailControl.Visiblity_MailHeaderBCC = value;
                }
            }
        }
        #endregion ------------(END)----------

        #region ------------ EVENTS --------

        /// <summary>
        /// Event raised by the Existing MailView to the GetSelected Attachment Data as per the attachment tag passed
        /// returned result can be in the form of byte[] or in the form of File path   
        /// </summary>
        /// <param name="p_selectedAttachmentTag">Tag of the attachment clicked by the user</param>
        /// <returns>Returns the attachment in the form of byte[] or filePath</returns>
        private byte[] MailControl_EventGetSelectedAttachmentData(object p_selectedAttachmentTag)
        {
            try
            {
                // If the presenter is of another type, the as-cast yields null and the call
                // throws, which is logged. That case and a missing presenter both return null.
                if (ObjViewPresenter != null)
                    return (ObjViewPresenter as NormalMailViewPresenter).MailControl_EventGetSelectedAttachmentData(p_selectedAttachmentTag);
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "==> MailControl_EventGetSelectedAttachmentData ", ex);
            }
            finally
            {
                p_selectedAttachmentTag = null;
            }
            return null;
        }

        private Event_Attachment_ReturnParams MailControl_EventGetPreviewData(Event_Attachment_InputParams p_selectedAttachmentTag)
        {

            Event_Attachment_ReturnParams m_objReturnParams = null;
            TORTEZA.SysMessagingItems.Attachment attch = null;
            try
            {
                m_objReturnParams = new Event_Attachment_ReturnParams();
                if (ObjViewPresenter != null)
                {
                    // The presenter's result is cast to Attachment, and only its EmbeddedMessage
                    // is passed back. With no presenter, an empty return object comes back. On
                    // failure, whatever object was created is returned without a preview object.
                    attch = (TORTEZA.SysMessagingItems.Attachment)(ObjViewPresenter as NormalMailViewPresenter).MailControl_EventGetPreviewData(p_selectedAttachmentTag._SelectedAttachmentTag);
                    m_objReturnParams._PreviewObject = attch.EmbeddedMessage;
                }
                return m_objReturnParams;
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, " ==> MailControl_EventGetPreviewData ", ex);
            }
            return m_objReturnParams;
        }

        /// <summary>
        /// Function to get the description of the tag
        /// </summary>
        private Dictionary<string, string> MailControl_EventGetTagDescription(string TagName, object MailID)
        {
            try
            {
                // Returns the presenter's dictionary, or null when there is no presenter or the
                // call throws.
                if (ObjViewPresenter != null)
                    return (ObjViewPresenter as NormalMailViewPresenter).MailControl_EventGetTagDescription(TagName, MailID);
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "Constructor", ex);
            }
            return null;
        }

        #endregion ------------(END)----------

        #region ------------ PUBLIC METHODS --------

        /// <summary>
        /// Function to create a presenter to interact with the NormalMailView
        /// </summary>
        protected override void createPresenter()
        {
            // This override has no try/catch, so an exception from the presenter's constructor
            // reaches the caller.
            ObjViewPresenter = new NormalMailViewPresenter();
        }

        /// <summary>
        /// Function to change the visibility flag of ckMailControl according to the current context.
        /// </summary>
        /// <param name="pstatus">True/false</param>
        internal delegate void delegate_Visibility(bool obj);
        private void SetVisibility(bool pstatus)
        {

            try
            {
                // WinForms controls must be changed on the thread that created them. From another
                // thread, Invoke re-runs this method on that thread and waits for it to finish.
                if (this.InvokeRequired)
                    Invoke(new delegate_Visibility(SetVisibility), pstatus);
                else
                    this.m_mailControl.Visible = pstatus;
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "SetVisibility", ex);
            }
        }

        /// <summary>
        /// Function to Set the Data as per the details provided by the User
        /// </summary>
        /// <param name="p_viewDetails">Contains nomalEmail's details header details, body, attachments and Tags list</param>
        internal override bool LoadViewDetails(object p_viewDetails)
        {
            bool m_retVal = false;
            NormalMailViewDetails m_NormalMailViewDetails = null;

            try
            {
                SetNoPreviewImage();
                // A null input hides the control and returns false without clearing the previous
                // mail's content.
                if (p_viewDetails == null)
                {
                    SetVisibility(false);
                    return m_retVal;
                }
                // The previous mail's content is cleared before the new one is added.
                m_mailControl.ResetMailControl();
                m_mailControl.ShowTagListInControl = MessageClass.ShowTagListInContrl;
                SetVisibility(true);
                // These are static fields on MailControl, shared by all its instances. They are
                // filled only while still empty or null.
                if (string.IsNullOrEmpty(MailControl.m_strPreViewFolderPath))
                    MailControl.m_strPreViewFolderPath = MessageClass.str_AppFilePreviewPath;
                if (MailControl.m_objSupportedExtention == null)
                    MailControl.m_objSupportedExtention = MessageClass.m_objSupportedPrevieFileExtention;
                // A non-null input of another type throws InvalidCastException into the outer
                // catch and returns false, after the control has already been cleared and shown.
                m_NormalMailViewDetails = (NormalMailViewDetails)p_viewDetails;
                //Set Header  
                if (m_NormalMailViewDetails.HeaderDetailsList != null)
                {
                    // Each header gets its own try, so one bad header is logged and skipped
                    // instead of stopping the rest.
                    foreach (NormalMailViewDetails.MailHeaderDetails headerDetails in m_NormalMailViewDetails.HeaderDetailsList)
                    {
                        try
                        {
                            m_mailControl.AddValue(headerDetails.Attribute, headerDetails.Value, headerDetails.HighlightTokensArray);
                        }
                        catch (Exception ex)
                        {
                            MainUserControl.LogError(CLASS_NAME, "LoadViewDetails,Foreach lop: HeaderDetailsList", ex);
                        }
                    }
                }
                try
                {
                    //Set Body
                    if (m_NormalMailViewDetails.Body != null)
                    {
                        // A Configurable body passes only its value. Other body types also pass
                        // their type and highlight tokens.
                        if (m_NormalMailViewDetails.Body.BodyType == MailControl.BodyType.Configurable)
                            m_mailControl.AddBody(m_NormalMailViewDetails.Body.Value);
                        else
                            m_mailControl.AddBody(m_NormalMailViewDetails.Body.Value, m_NormalMailViewDetails.Body.BodyType, m_NormalMailViewDetails.Body.HighlightTokensArray);
                    }
                }
                catch (Exception ex)
                {
                    MainUserControl.LogError(CLASS_NAME, "LoadViewDetails, Adding Body", ex);
                }
                //Set Attachments
                if (m_NormalMailViewDetails.AttachmentDetailsList != null)
                {
                    // Attachments are added one by one with their name, tag and highlight state. A
                    // failing attachment is logged and the loop continues.
                    foreach (NormalMailViewDetails.AttachmentDetails attachmentDetails in m_NormalMailViewDetails.AttachmentDetailsList)
                    {
                        try
                        {
                            m_mailControl.AddAttachment(attachmentDetails.AttachmentName, attachmentDetails.Tag, attachmentDetails.IsHighlighted, attachmentDetails.HighlightColor);
                        }
                        catch (Exception ex)
                        {
                            MainUserControl.LogError(CLASS_NAME, "LoadViewDetails,Foreach lop: AttachmentDetailsList", ex);
                        }
                    }
                }
                // Tags are added only when MessageClass.ShowTagListInContrl is set and a tag list
                // exists, with the mail ID passed alongside.
                if (MessageClass.ShowTagListInContrl)
                    if (m_NormalMailViewDetails.m_List != null)
                        m_mailControl.AddTags(m_NormalMailViewDetails.m_List, m_NormalMailViewDetails.m_objMailID);
                // True means the control was filled. Individual header, body or attachment
                // failures do not change the result.
                m_retVal = true;
                return m_retVal;
            }
            catch (Exception m_ex)
            {
                MainUserControl.LogError(CLASS_NAME, "LoadViewDetails", m_ex);
                return m_retVal;
            }
            finally
            {
                p_viewDetails = null;
                m_NormalMailViewDetails = null;
            }
        }

        /// <summary>
        /// Function to get notified when there is a change in the language
        /// </summary>
        internal override void OnLanguageChanged()
        {
            try
            {
                // Passes the currently selected ResourceMapper language to the MailControl.
                m_mailControl.OnLanguageChanged(ResourceMapper.SelectedLanguage);
            }
            catch (Exception m_ex)
            {
                MainUserControl.LogError(CLASS_NAME, "OnLanguageChanged", m_ex);
            }
            finally
            {

            }
        }

        /// <summary>
        /// Function to clear the content to the default.
        /// </summary>
        internal override void ResetControl()
        {
            try
            {
                // The control is hidden, then cleared, before the base reset runs.
                m_mailControl.Visible = false;
                m_mailControl.ResetMailControl();
                base.ResetControl();
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "ResetControl", ex);
            }
        }



        protected void DisposeMembers()
        {
            try
            {
                if (m_mailControl != null)
                    m_mailControl.Dispose();
            }
            catch (Exception ex)
            {

                MainUserControl.LogError(CLASS_NAME, "  DisposeMembers", ex);

            }
        }

        /// <summary>
        /// Disposes the components container only when disposing is true. DisposeMembers, which
        /// disposes the MailControl, runs either way before the base class finishes.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            try
            {
                DisposeMembers();
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "  Dispose", ex);
            }

            base.Dispose(disposing);
        }
        #endregion ------------(END)----------

        /// <summary>
        /// Creates the MailControl with the tag list off, and the same attachment, preview and BCC
        /// settings that the constructor applies again. Its 1302 by 567 size is replaced once Dock
        /// Fill lays it out.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_mailControl = new MailControl();
            this.SuspendLayout();
            this.m_mailControl.AttachmentTheme = MailControl.AttachmentUITheme.Standard;
            this.m_mailControl.BackColor = System.Drawing.Color.FromArgb(101, 147, 207);
            this.m_mailControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_mailControl.Location = new System.Drawing.Point(0, 0);
            this.m_mailControl.Margin = new System.Windows.Forms.Padding(0);
            this.m_mailControl.Name = "m_mailControl";
            this.m_mailControl.ShowAttachmentPreview = MailControl.PreviewAttachment.PreviewInContol;
            this.m_mailControl.ShowAttachmentPreviewInControl = MailControl.PreviewAttachmentInControl.ShowSeparateTab;
            this.m_mailControl.ShowTagListInControl = false;
            this.m_mailControl.Size = new System.Drawing.Size(1302, 567);
            this.m_mailControl.TabIndex = 0;
            this.m_mailControl.Visiblity_MailHeaderBCC = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(190, 218, 255);
            this.Controls.Add(this.m_mailControl);
            this.Name = "NormalMailView";
            this.Size = new System.Drawing.Size(1302, 567);
            this.ResumeLayout(false);
        }
    }
}
