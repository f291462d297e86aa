using System;
using System.ComponentModel;
using System.Windows.Forms;
using GalneVan.Widgets.BriroNex.TabPages.Presenter;
using System.Drawing;

namespace GalneVan.Widgets.BriroNex.TabPages.View
{
    /// <summary>
    /// The RTFView view is responsible to display the rich text content of the selected item.It derives from the base View Control class
    /// </summary>
    internal class RTFView : ViewUserControl
    {
        /// <summary>
        /// Components is never assigned here. The rich text box is freed through DisposeMembers.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.RichTextBox m_richTextBox_RTFView;
        string CLASS_NAME = "RTFView";

        /// <summary>
        /// RTF View.
        /// </summary>
        public RTFView()
        {
            try
            {
                // The log name is replaced with the runtime type name, so entries logged from a
                // subclass carry that subclass's name.
                CLASS_NAME = this.GetType().Name;
                InitializeComponent();
                // The base constructor already docks the control to fill. This repeats it after
                // the designer layout has been applied.
                this.Dock = DockStyle.Fill;
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "Constructor", ex);
            }
        }

        #region Internal Methods

        /// <summary>
        /// creates an instance of the presenter class for this view
        /// </summary>
        protected override void createPresenter()
        {
            try
            {
                // The base constructor calls this virtual method before the body of this
                // constructor runs. If it throws, the error is logged and the view is left without
                // a presenter.
                ObjViewPresenter = new RTFViewPresenter();
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "createPresenter", ex);
            }
        }

        /// <summary>
        /// LoadViewDetails method of the base class is overriden
        /// </summary>
        /// <param name="p_viewDetails">View components(RichTextBox) which assigned the new value</param>
        internal override bool LoadViewDetails(object p_viewDetails)
        {
            bool isSucess = false;
            string content = string.Empty;
            try
            {
                SetNoPreviewImage();
                m_richTextBox_RTFView.Visible = false;
                // A null value returns false with the box hidden, so only the placeholder shows.
                if (p_viewDetails == null)
                {
                    return isSucess;
                }
                // Any object is turned into its string form. An empty string still counts as
                // success, but the box stays hidden.
                content = Convert.ToString(p_viewDetails);
                if (!string.IsNullOrEmpty(content))
                {
                    m_richTextBox_RTFView.Visible = true;
                    // The value goes into Rtf so rich-text markup is rendered. Content that is not
                    // valid rich text is shown as plain characters.
                    try
                    {
                        m_richTextBox_RTFView.Rtf = content;
                    }
                    catch (ArgumentException)
                    {
                        m_richTextBox_RTFView.Text = content;
                    }
                }
                isSucess = true;
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "LoadViewDetails", ex);
            }
            finally
            {
                p_viewDetails = null;
                // Clearing the locals does not release the text. The box keeps its contents until
                // ResetControl empties them.
                content = null;
            }
            return isSucess;
        }

        /// <summary>
        /// ResetControl method of the base class is overriden to reset the  Rich Text Box control
        /// </summary>
        internal override void ResetControl()
        {
            try
            {
                // Emptying the box before hiding it means a later load that fails does not show
                // the previous item's text.
                m_richTextBox_RTFView.Text = string.Empty;
                m_richTextBox_RTFView.Visible = false;
                base.ResetControl();
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "ResetControl", ex);
            }
        }
        #endregion 

        #region Dispose Methods

        /// <summary>
        /// Disposes this view control
        /// </summary>
        protected void DisposeMembers()
        {
            try
            {
                if (m_richTextBox_RTFView != null)
                {
                    m_richTextBox_RTFView.Dispose();
                }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "  DisposeMembers", ex);
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            // call our dispose of our members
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

        #endregion

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_richTextBox_RTFView = new System.Windows.Forms.RichTextBox();
            this.SuspendLayout();
            // 
            // m_richTextBox_RTFView
            // 
            this.m_richTextBox_RTFView.BackColor = System.Drawing.Color.White;
            this.m_richTextBox_RTFView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.m_richTextBox_RTFView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_richTextBox_RTFView.Location = new System.Drawing.Point(0, 0);
            this.m_richTextBox_RTFView.Margin = new System.Windows.Forms.Padding(0);
            this.m_richTextBox_RTFView.Name = "richTextBox_RTFView";
            this.m_richTextBox_RTFView.ReadOnly = true;
            this.m_richTextBox_RTFView.Size = new System.Drawing.Size(150, 150);
            this.m_richTextBox_RTFView.TabIndex = 1;
            this.m_richTextBox_RTFView.Text = "";
            // 
            // RTFView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(218)))), ((int)(((byte)(255)))));
            this.Controls.Add(this.m_richTextBox_RTFView);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "RTFView";
            this.ResumeLayout(false);

        }

        #endregion
    }
}
