/*
 * Shows the text of a message's header in a read-only rich text box docked to fill the view.
 * createPresenter pairs the view with a MessageHeaderViewPresenter. LoadViewDetails displays
 * whatever object it is given as text, and ResetControl hides and clears the box. Errors from
 * every method are logged through MainUserControl.LogError under the class name rather than
 * thrown.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using GalneVan.Widgets.BriroNex.TabPages.Presenter;
using GalneVan.Widgets.BriroNex.TabControls;
using System.Drawing.Text;

namespace GalneVan.Widgets.BriroNex.TabPages.View
{
    /// <summary>
    /// Class to display the content of the property in the message header.
    /// </summary>
    internal class MessageHeaderView : ViewUserControl
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.RichTextBox txtMessageHeader;
        private string CLASS_NAME = "MessageHeaderView";

        #region -------- CONSTRUCTOR --------

        /// <summary>
        /// Constructor
        /// </summary>
        public MessageHeaderView()
        {
            try
            {
                // Log entries use the runtime type name, so a subclass would log under its own
                // name instead of this literal default.
                CLASS_NAME = this.GetType().Name;
                InitializeComponent();
                // Filling the parent lets the header box, also docked to fill, cover the whole tab
                // page.
                Dock = System.Windows.Forms.DockStyle.Fill;
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "Constructor", ex); 
            }
        }
        #endregion ------------(END)----------

        #region ------------ PUBLIC METHODS --------

        /// <summary>
        /// Function to create a presenter for the message header view
        /// </summary>
        protected override void createPresenter()
        {
            try
            { 
                ObjViewPresenter = new MessageHeaderViewPresenter();
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "createPresenter", ex);
            }
        }

        /// <summary>
        /// Function to load the content to be displayed in the view
        /// </summary>
        internal override bool LoadViewDetails(object p_viewDetails)
        {
            bool m_retVal = false;
            try
            {
                // The box is hidden before the null check, so a null input returns false with only
                // the no-preview state from SetNoPreviewImage showing.
                SetNoPreviewImage();
                txtMessageHeader.Visible = false ;
                if (p_viewDetails == null)
                    return m_retVal;
                txtMessageHeader.Visible = true;
                // Convert.ToString passes a string through unchanged and shows any other object as
                // its ToString text. This path returns true.
                txtMessageHeader.Text = Convert.ToString(p_viewDetails);
                m_retVal = true;
                return m_retVal;
            }
            catch (Exception m_ex)
            {
                // An exception here returns false, even if the box was already made visible.
                MainUserControl.LogError(CLASS_NAME, "LoadViewDetails", m_ex);
                return m_retVal;
            }
            finally
            {
                // Clearing the parameter in finally has no effect outside this method,
                // because it is a local copy.
                p_viewDetails = null;
            }
        }

        /// <summary>
        /// Function to clear the content to the default.
        /// </summary>
        internal override void ResetControl()
        {
            try
            {
                // The box is hidden and emptied first, so base.ResetControl runs on a blank view.
                txtMessageHeader.Visible = false;
                txtMessageHeader.Text = string.Empty;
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
                // The null check guards the case where InitializeComponent failed before the box
                // existed.
                if (txtMessageHeader != null)
                    txtMessageHeader.Dispose();
            }
            catch (Exception ex)
            {

                MainUserControl.LogError(CLASS_NAME, "  DisposeMembers", ex);

            }
        }

        /// <summary>
        /// Disposes the components container only when disposing is true. DisposeMembers runs
        /// either way, and its errors are logged before the base class disposes the rest.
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
        /// Creates the read-only, borderless header box docked to fill the view. Unlike the MIME
        /// view, AutoScroll is not set on the view itself, so scrolling is left to the box.
        /// </summary>
        private void InitializeComponent()
        {
            this.txtMessageHeader = new System.Windows.Forms.RichTextBox();
            this.SuspendLayout();
            this.txtMessageHeader.BackColor = System.Drawing.Color.White;
            this.txtMessageHeader.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtMessageHeader.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtMessageHeader.Location = new System.Drawing.Point(0, 0);
            this.txtMessageHeader.Margin = new System.Windows.Forms.Padding(0);
            this.txtMessageHeader.Name = "txtMessageHeader";
            this.txtMessageHeader.ReadOnly = true;
            this.txtMessageHeader.Size = new System.Drawing.Size(0, 0);
            this.txtMessageHeader.TabIndex = 0;
            this.txtMessageHeader.Text = "";
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(190, 218, 255);
            this.Controls.Add(this.txtMessageHeader);
            this.Name = "MessageHeaderView";
            this.Size = new System.Drawing.Size(0, 0);
            this.ResumeLayout(false);
        }
    }
}
