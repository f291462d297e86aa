/*
 * Shows a value as plain text in a read-only, multiline text box with a vertical scroll bar, so
 * any markup in it appears as raw characters rather than being rendered. LoadViewDetails hides the
 * box first and only shows and fills it when a non-null value arrives; ResetControl hides the box
 * and empties its text. The presenter created here is an HTMLViewPresenter.
 */
using System;
using System.Windows.Forms;

using GalneVan.Tools;

namespace GalneVan.Widgets.BriroNex.TabPages.View
{
    internal partial class HTMLView : ViewUserControl
    {
        #region Fields

        /// <summary>
        /// Name used as the source in error logs; replaced in the constructor by the runtime type
        /// name.
        /// </summary>
        String CLASS_NAME = "HTMLView";

        #endregion

        #region Constructor
        /// <summary>
        /// Public Default Constructor
        /// </summary>
        public HTMLView()
        {
            // Construction errors are logged, not thrown, so a failure leaves a partly built
            // control.
            try
            {
                CLASS_NAME = this.GetType().Name;
                InitializeComponent();
                this.Dock = DockStyle.Fill;
            }
            catch (Exception objException)
            {
                MainUserControl.LogError(CLASS_NAME, "Constructor", objException);
            }
        }

        #endregion       

        /// <summary>
        /// To create object of Presenter.
        /// </summary>
        protected override void createPresenter()
        {
            try
            {
                ObjViewPresenter = new GalneVan.Widgets.BriroNex.TabPages.Presenter.HTMLViewPresenter();
            }
            catch (Exception objException)
            {
                MainUserControl.LogError(CLASS_NAME, "createPresenter", objException);
            }
        }

        /// <summary>
        /// To load the view details,
        /// Return true if successfully loaded.
        /// </summary>
        /// <param name="p_viewDetails"></param>
        /// <returns></returns>
        internal override bool LoadViewDetails(object p_viewDetails)
        {
            bool bStatus = false;
            try
            {               
                SetNoPreviewImage();
                // The box is hidden before the input is checked, so a null input leaves it hidden
                // and the method returns false.
                this.txtHTMLView.Visible = false;
               
                if (p_viewDetails == null)
                    return bStatus;
                this.txtHTMLView.Visible = true;
                // Any object is accepted here; Convert.ToString gives the text that is shown.
                this.txtHTMLView.Text = Convert.ToString(p_viewDetails);
                bStatus = true;
            }
            catch (Exception objException)
            {
                MainUserControl.LogError(CLASS_NAME, "LoadViewDetails", objException);
            }
            finally
            {
                p_viewDetails = null;
            }
            return bStatus;
        }

        /// <summary>
        /// To reset the controls
        /// </summary>
        internal override void ResetControl()
        {
            try
            {
                // Hidden first and then emptied, so old text is not seen again before the next
                // load fills the box.
                this.txtHTMLView.Visible = false;
                this.txtHTMLView.Text = String.Empty;
                base.ResetControl();
            }
            catch (Exception objException)
            {
                MainUserControl.LogError(CLASS_NAME, "ResetControl", objException);
            }
        }

        #region Dispose
        /// <summary>
        /// To Dispose the members.
        /// </summary>
        protected void DisposeMembers()
        {
            try
            {
                // The null check covers a control whose construction failed before the box was
                // created.
                if (this.txtHTMLView != null)
                {
                    this.txtHTMLView.Dispose();
                }

            }
            catch (Exception objException)
            {
                MainUserControl.LogError(CLASS_NAME, "  DisposeMembers", objException);
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Designer components go first, then the text box, then the base class; errors in
            // DisposeMembers are logged so base.Dispose still runs.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            try
            {
                DisposeMembers();
            }
            catch (Exception objException)
            {
                MainUserControl.LogError(CLASS_NAME, "  Dispose", objException);
            }
            base.Dispose(disposing);
        }
        #endregion
    }
}
