using System;
using System.Collections.Generic;
using SelriVel.UI.MailPreview;
using static SelriVel.UI.MailPreview.MailControl;

namespace GalneVan.Widgets.BriroNex
{
    /// <summary>
    /// The header details added for Normal Mail View.
    /// </summary>
    internal class NormalMailViewDetails : ViewDetails
    {
        // string to hold the class name, this will be used by the MainUserControl.LogError failure.
        private string CLASS_NAME = "NormalMailViewDetails";

        #region

        /// <summary>
        /// One header entry: which attribute it is, its text and the tokens to highlight in that
        /// text. Read-only after construction; the token array is kept by reference, so later
        /// changes to it by the caller show here.
        /// </summary>
        internal class MailHeaderDetails
        {
            //string to hold the class name, this will be used by the MainUserControl.LogError failure.
            private string CLASS_NAME = "MailDetails";

            //string to hold the attribute name.
            private AttributeName m_attributeName;

            //string to hold the attribute value.
            private string m_value;

            //list to hold the highlighting tokens.
            private SelriVel.UI.MailPreview.HighlightTokens[] m_HighlightTokensArray;

            /// <summary>
            /// Property used to return the  attribute.
            /// </summary>
            internal AttributeName Attribute
            {
                get
                {
                    return this.m_attributeName;
                }
            }

            /// <summary>
            /// Property used to retrive the value for the attribute.
            /// </summary>
            internal string Value
            {
                get
                {
                    return this.m_value;
                }
            }

            /// <summary>
            /// Property used to return the highlight tokens array.
            /// </summary>
            internal SelriVel.UI.MailPreview.HighlightTokens[] HighlightTokensArray
            {
                get
                {
                    return this.m_HighlightTokensArray;
                }
            }

            /// <summary>
            /// Init.
            /// </summary>
            /// <param name="p_attributeName">Attribute name.</param>
            /// <param name="p_value">Attribute value.</param>
            /// <param name="p_HighlightTokensArray">Tokens to be highlighted.</param>
            public MailHeaderDetails(AttributeName p_attributeName, string p_value,
                SelriVel.UI.MailPreview.HighlightTokens[] p_HighlightTokensArray)
            {
                try
                {
                    //init.
                    this.m_attributeName = p_attributeName;
                    this.m_value = p_value;
                    this.m_HighlightTokensArray = p_HighlightTokensArray;
                }
                catch (Exception ex)
                {
                    MainUserControl.LogError(CLASS_NAME, "Constructor", ex);
                }
                finally
                {
                    // Clearing the parameters affects only this method's copies; the fields
                    // assigned above still refer to the same string and array.
                    p_value = null;
                    p_HighlightTokensArray = null;
                }
            }
        }

        /// <summary>
        /// The mail body with its type and highlight tokens. Unlike the header entry, every part
        /// can be replaced after construction through the setters.
        /// </summary>
        internal class BodyDetails
        {
            //string to hold the class name, this will be used by the MainUserControl.LogError failure.
            private string CLASS_NAME = "BodyDetails";

            /// <summary>
            /// Used to lod the tpe of body.
            /// </summary>
            private BodyType m_bodyType;

            /// <summary>
            /// Used to store the body value.
            /// </summary>
            private string m_value;

            /// <summary>
            /// Used to store the highlight tokens.
            /// </summary>
            private SelriVel.UI.MailPreview.HighlightTokens[] m_HighlightTokensArray;

            /// <summary>
            /// Property used to get or set the body type.
            /// </summary>
            internal BodyType BodyType
            {
                get
                {
                    return this.m_bodyType;
                }
                set
                {
                    this.m_bodyType = value;
                }
            }

            /// <summary>
            /// Property used to get or set the body value.
            /// </summary>
            internal string Value
            {
                get
                {
                    return this.m_value;
                }
                set
                {
                    this.m_value = value;
                }
            }

            /// <summary>
            /// Property used to get or ste the highlight tokent array.
            /// </summary>
            internal SelriVel.UI.MailPreview.HighlightTokens[] HighlightTokensArray
            {
                get
                {
                    return this.m_HighlightTokensArray;
                }
                set
                {
                    this.m_HighlightTokensArray = value;
                }
            }

            /// <summary>
            /// Init.
            /// </summary>
            /// <param name="p_value">Body value.</param>
            /// <param name="p_bodyType">Body type.</param>
            /// <param name="p_HighlightTokensArray">Tokens to be highlighted.</param>
            public BodyDetails(string p_value, BodyType p_bodyType,
                HighlightTokens[] p_HighlightTokensArray)
            {
                try
                {
                    //init.
                    this.m_value = p_value;
                    this.m_bodyType = p_bodyType;
                    this.m_HighlightTokensArray = p_HighlightTokensArray;
                }
                catch (Exception ex)
                {
                    MainUserControl.LogError(CLASS_NAME, "Constructor", ex);
                }
                finally
                {
                    // Only the local parameter copies are cleared; the fields keep their
                    // references.
                    p_value = null;
                    p_HighlightTokensArray = null;
                }
            }
        }

        /// <summary>
        /// One attachment row: display name, an identifying tag, and whether and in which colour to
        /// highlight it. Read-only after construction.
        /// </summary>
        internal class AttachmentDetails
        {
            //string to hold the class name, this will be used by the MainUserControl.LogError failure.
            private string CLASS_NAME = "AttachmentDetails";

            /// <summary>
            /// Attachment name.
            /// </summary>
            private string m_attachmentName;

            /// <summary>
            /// Unique identifier for attachments.
            /// </summary>
            private object m_tag;

            /// <summary>
            /// True if highlighted.
            /// </summary>
            private bool m_isHighlighted;

            /// <summary>
            /// Highlight color.
            /// </summary>
            private System.Drawing.Color m_highlightColor;

            /// <summary>
            /// Property used to get the attachmnt name.
            /// </summary>
            public string AttachmentName
            {
                get
                {
                    return this.m_attachmentName;
                }
            }

            /// <summary>
            /// Property used to retrive the tag associated with the attachment.
            /// </summary>
            public object Tag
            {
                get
                {
                    return this.m_tag;
                }
            }

            /// <summary>
            /// Property used to retrive if the attachment is highlighted.
            /// </summary>
            public bool IsHighlighted
            {
                get
                {
                    return this.m_isHighlighted;
                }
            }

            /// <summary>
            /// Property used to get the highlight color for the attachment.
            /// </summary>
            public System.Drawing.Color HighlightColor
            {
                get
                {
                    return this.m_highlightColor;
                }
            }

            /// <summary>
            /// Init.
            /// </summary>
            /// <param name="p_value">Attachment name.</param>
            /// <param name="p_tag">Unique id for the attachment.</param>
            /// <param name="p_blHighlight">Is highlighted.</param>
            /// <param name="p_objColor">Highlight color.</param>
            public AttachmentDetails(string p_value, object p_tag, bool p_blHighlight, System.Drawing.Color p_objColor)
            {
                try
                {
                    this.m_attachmentName = p_value;
                    // The tag object is stored by reference, not copied.
                    this.m_tag = p_tag;
                    this.m_isHighlighted = p_blHighlight;
                    // Color is a struct, so this stores a copy of the value.
                    this.m_highlightColor = p_objColor;
                }
                catch (Exception ex)
                {
                    MainUserControl.LogError(CLASS_NAME, "Constructor", ex);
                }
                finally
                {
                    p_value = null;
                    p_tag = null;
                }
            }
        }
        #endregion

        //list to hold the mail header details
        private List<MailHeaderDetails> m_headerDetailsList;

        /// <summary>
        /// Stays null until the first AddHeaderDetails call, so readers must handle null as well as
        /// empty. The live list is returned, not a copy.
        /// </summary>
        internal List<MailHeaderDetails> HeaderDetailsList
        {
            get
            {
                return m_headerDetailsList;
            }
        }

        /// <summary>
        /// Used to add the header details.
        /// </summary>
        /// <param name="p_attributeName">Attribute name.</param>
        /// <param name="p_value">Attribute value.</param>
        /// <param name="p_HighlightTokensArray">Tokens to be highlighted.</param>
        public void AddHeaderDetails(SelriVel.UI.MailPreview.MailControl.AttributeName p_attributeName, string p_value,
            SelriVel.UI.MailPreview.HighlightTokens[] p_HighlightTokensArray)
        {
            MailHeaderDetails mailHeaderDetails = null;

            try
            {
                // Builds the entry and defers to the other overload, which creates the list on
                // first use.
                mailHeaderDetails = new MailHeaderDetails(p_attributeName, p_value, p_HighlightTokensArray);
                this.AddHeaderDetails(mailHeaderDetails);
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "AddHeaderDetails", ex);
            }
            finally
            {
                p_value = null;
                p_HighlightTokensArray = null;
                mailHeaderDetails = null;
            }
        }

        /// <summary>
        /// Used to add the header details.
        /// </summary>
        /// <param name="p_mailDetails">Mail header details.</param>
        public void AddHeaderDetails(MailHeaderDetails p_mailDetails)
        {
            try
            {
                // The list is created lazily, so a view with no headers keeps a null list.
                if (m_headerDetailsList == null)
                {
                    m_headerDetailsList = new List<MailHeaderDetails>();
                }

                // No check for duplicates or null; entries keep the order in which they were
                // added.
                m_headerDetailsList.Add(p_mailDetails);
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "AddHeaderDetails", ex);
            }
            finally
            {
                p_mailDetails = null;
            }
        }


        /// <summary>
        /// Only one body is held; each AddBodyDetails call replaces the previous one.
        /// </summary>
        private BodyDetails m_body;

        /// <summary>
        /// Property used to return the body.
        /// </summary>
        internal BodyDetails Body
        {
            get
            {
                return this.m_body;
            }
        }

        /// <summary>
        /// Used to add the body details.
        /// </summary>
        /// <param name="p_value">Body value.</param>
        /// <param name="p_bodyType">Body type.</param>
        /// <param name="p_HighlightTokensArray">List of tokens to be highlighted in the body.</param>
        public void AddBodyDetails(string p_value, BodyType p_bodyType,
            HighlightTokens[] p_HighlightTokensArray)
        {
            try
            {
                // Replaces any earlier body instead of adding to it.
                m_body = new BodyDetails(p_value, p_bodyType, p_HighlightTokensArray);
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "AddBodyDetails", ex);
            }
            finally
            {
                p_value = null;
                p_HighlightTokensArray = null;
            }
        }

        private List<AttachmentDetails> m_attachmentDetailsList;

        /// <summary>
        /// Null until the first attachment is added; the live list is returned.
        /// </summary>
        internal List<AttachmentDetails> AttachmentDetailsList
        {
            get
            {
                return m_attachmentDetailsList;
            }
        }

        /// <summary>
        /// Used to add the attachment details.
        /// </summary>
        /// <param name="p_value">Attachment value.</param>
        /// <param name="p_tag">Unique id for the attachment.</param>
        /// <param name="p_blHighlight">Bool to mark if the attachment to be highlighted.</param>
        /// <param name="p_objColor">Highlight color.</param>
        public void AddAttachmentDetails(string p_value, object p_tag,
                bool p_blHighlight, System.Drawing.Color p_objColor)
        {
            AttachmentDetails attDetails = null;

            try
            {
                attDetails = new AttachmentDetails(p_value, p_tag, p_blHighlight, p_objColor);
                AddAttachmentDetails(attDetails);
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "AddAttachmentDetails", ex);
            }
            finally
            {
                p_value = null;
                p_tag = null;
                attDetails = null;
            }
        }

        /// <summary>
        /// Used to add attachment details.
        /// </summary>
        /// <param name="p_attachmentDetails">Attachment details.</param>
        public void AddAttachmentDetails(AttachmentDetails p_attachmentDetails)
        {
            try
            {
                // Created on first use, as with the header list.
                if (m_attachmentDetailsList == null)
                {
                    m_attachmentDetailsList = new List<AttachmentDetails>();
                }

                // Attachments are not checked against each other by name or tag, so the same one
                // can appear twice.
                m_attachmentDetailsList.Add(p_attachmentDetails);
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "AddAttachmentDetails", ex);
            }
            finally
            {
                p_attachmentDetails = null;
            }
        }

        public List<string> m_List;
        public TORTEZA.SysMessagingItems.MailID m_objMailID;
    }

}
