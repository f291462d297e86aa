/*
 * Shows a message's raw MIME text in a read-only rich text box that fills the view.
 * createPresenter pairs the view with a MIMEViewPresenter. LoadViewDetails takes the text to
 * display, and ResetControl hides and empties the box. Every method catches its own exceptions and
 * passes them to MainUserControl.LogError under the class name, so nothing is thrown to the
 * caller.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using GalneVan.Widgets.BriroNex.TabPages.Presenter;
using GalneVan.Widgets.BriroNex.TabControls;

namespace GalneVan.Widgets.BriroNex.TabPages.View
{
    /// <summary>
    /// Class to display the raw MIME of the ckmail stub.
    /// </summary>
    internal class MIMEView : ViewUserControl
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.RichTextBox txtMIMEView;
        private string CLASS_NAME = "MIMEView";

        #region -------- CONSTRUCTOR --------

        /// <summary>
        /// Constructor
        /// </summary>
        public MIMEView()
        {
            try
            {
                // Log entries use the runtime type name, so a derived view would log under its own
                // name rather than this literal default.
                CLASS_NAME = this.GetType().Name;
                InitializeComponent();
                // Docking the view to fill its parent lets the box, which is also docked to fill,
                // take the whole tab area.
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
        /// Function to create a presenter for MIME View of the current message
        /// </summary>
        protected override void createPresenter()
        {
            try
            {
                ObjViewPresenter = new MIMEViewPresenter();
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
                // The box is hidden before the null check, so a null input leaves only what
                // SetNoPreviewImage sets up and returns false.
                SetNoPreviewImage();
                txtMIMEView.Visible = false;
                if (p_viewDetails == null)
                    return m_retVal;
                txtMIMEView.Visible = true;
                // Convert.ToString accepts any object: a string is shown unchanged, and other
                // types show their ToString text.
                txtMIMEView.Text = Convert.ToString(p_viewDetails);
                m_retVal = true;
                return m_retVal;
            }
            catch (Exception m_ex)
            {
                // If setting Text fails, the method returns false, but the box has already been
                // made visible.
                MainUserControl.LogError(CLASS_NAME, "LoadViewDetails", m_ex);
                return m_retVal;
            }
            finally
            {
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
                // The box is hidden and cleared before base.ResetControl runs, so the base reset
                // sees an empty view.
                txtMIMEView.Visible = false;
                txtMIMEView.Text = string.Empty;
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
                // The null check covers the case where InitializeComponent threw before the box
                // was created.
                if (txtMIMEView != null)
                    txtMIMEView.Dispose();
            }
            catch (Exception ex)
            {

                MainUserControl.LogError(CLASS_NAME, "  DisposeMembers", ex);

            }
        }

        /// <summary>
        /// The components container is disposed only when disposing is true, but DisposeMembers
        /// runs in both cases, before the base class disposes the remaining children.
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
        /// Builds the read-only, borderless box docked to fill the view. The 0 by 0 sizes have no
        /// effect once Dock Fill lays it out, and AutoScroll lets the view scroll.
        /// </summary>
        private void InitializeComponent()
        {
            this.txtMIMEView = new System.Windows.Forms.RichTextBox();
            this.SuspendLayout();
            this.txtMIMEView.BackColor = System.Drawing.Color.White;
            this.txtMIMEView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtMIMEView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtMIMEView.Location = new System.Drawing.Point(0, 0);
            this.txtMIMEView.Margin = new System.Windows.Forms.Padding(0);
            this.txtMIMEView.Name = "txtMIMEView";
            this.txtMIMEView.ReadOnly = true;
            this.txtMIMEView.Size = new System.Drawing.Size(0, 0);
            this.txtMIMEView.TabIndex = 0;
            this.txtMIMEView.Text = "";
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.FromArgb(190, 218, 255);
            this.Controls.Add(this.txtMIMEView);
            this.Name = "MIMEView";
            this.Size = new System.Drawing.Size(0, 0);
            this.ResumeLayout(false);
        }
    }
}
