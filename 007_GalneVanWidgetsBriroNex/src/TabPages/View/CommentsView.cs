/*
 * Shows a comment text box with a Save button for the item in view and hands any typed text to
 * whoever listens on OnSubmitComments. LoadViewDetails turns its input into a string, shows the
 * layout and fills the box; ResetControl empties the box and hides the whole layout again. When
 * the CommentsViewPresenter asks for comments, the request is passed on to this view's own
 * OnGetComments subscribers. The Save caption is looked up from resources using the class and
 * button names.
 */
using System;
using System.Windows.Forms;

using GalneVan.Tools;
using TORTEZA.SysMessagingItems;
 

namespace GalneVan.Widgets.BriroNex.TabPages.View
{
    public partial class CommentsView : ViewUserControl
    {
        #region Fields
        /// <summary>
        /// Name used as the source in error logs; replaced in the constructor by the runtime type
        /// name.
        /// </summary>
        String CLASS_NAME = "CommentsView";

        #endregion

        /// <summary>
        /// Raised by the Save button with the box's text; nothing is raised when the box is empty.
        /// </summary>
        public delegate void SubmitComments(string p_strComment);
        public event SubmitComments OnSubmitComments;        


        #region Constructor
        /// <summary>
        /// Public Default Constructor
        /// </summary>
        public CommentsView()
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
                // Must be a CommentsViewPresenter, because RegisterEvents_Presenter casts
                // ObjViewPresenter to that type to hook OnGetComments.
                ObjViewPresenter = new GalneVan.Widgets.BriroNex.TabPages.Presenter.CommentsViewPresenter();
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
            String strComments = String.Empty;
            try
            {
                SetNoPreviewImage();
                // Convert.ToString turns a null input into an empty string, so null details give
                // an empty box and the method still returns true.
                strComments = System.Convert.ToString(p_viewDetails);
                // These three controls were hidden by ResetControl, so they are shown again on
                // every load.
                tableLayoutPanel_Main.Visible = true;
                panel_Bottom.Visible = true;
                m_richTextBoxComments.Visible = true;
                if (!String.IsNullOrEmpty(strComments))
                {
                    m_richTextBoxComments.Text = strComments;
                }
                else
                {
                    m_richTextBoxComments.Text = "";
                }
                // True for any input that does not throw, including null or an empty string.
                bStatus = true;
            }
            catch (Exception objException)
            {
                MainUserControl.LogError(CLASS_NAME, "LoadViewDetails", objException);
            }
            finally
            {
                // Clearing the parameter and local only drops this method's own references; the
                // caller's value is untouched.
                p_viewDetails = null;
                strComments = null;
            }
            return bStatus;
        }

        #region Resets the control
        /// <summary>
        /// To reset the controls
        /// </summary>
        internal override void ResetControl()
        {
            try
            {
                // Null checks cover the case where construction failed before these controls were
                // created.
                if (m_richTextBoxComments != null)
                {
                    m_richTextBoxComments.Text = String.Empty;
                    m_richTextBoxComments.Visible = false;
                }
                if (panel_Bottom != null)
                {
                    panel_Bottom.Visible = false;
                }
                tableLayoutPanel_Main.Visible = false;
                // The base reset runs after this view's own controls are cleared and hidden.
                base.ResetControl();
            }
            catch (Exception objException)
            {
                MainUserControl.LogError(CLASS_NAME, "ResetControl", objException);
            }
        }
        #endregion

        #region Register Events
        /// <summary>
        /// To Register All the events of ObjViewPresenter
        /// </summary>
        /// <param name="p_register"></param>
        protected override void RegisterEvents_Presenter(bool p_register)
        {
            try
            {
                // The base class registers its own presenter events first; this view then adds or
                // removes its comments handler using the same flag.
                base.RegisterEvents_Presenter(p_register);
                if (p_register)
                {
                    ((GalneVan.Widgets.BriroNex.TabPages.Presenter.CommentsViewPresenter)ObjViewPresenter).OnGetComments += new GalneVan.Widgets.BriroNex.TabPages.Presenter.CommentsViewPresenter.GetComments(CommentsView_OnGetComments);
                }
                else
                {
                    ((GalneVan.Widgets.BriroNex.TabPages.Presenter.CommentsViewPresenter)ObjViewPresenter).OnGetComments -= new GalneVan.Widgets.BriroNex.TabPages.Presenter.CommentsViewPresenter.GetComments(CommentsView_OnGetComments);
                }
            }
            catch (Exception objException)
            {
                MainUserControl.LogError(CLASS_NAME, "RegisterEvents_Presenter", objException);
            }
        }
        #endregion

        /// <summary>
        /// Refresh the Language of particular MainControl.
        /// </summary>
        internal override void OnLanguageChanged()
        {
            string sControlCaption = string.Empty;
            try
            {
                // The resource key is built from the class and button names and upper-cased; for
                // example "CommentsView" and "btnSubmit" give "COMMENTSVIEW_BTNSUBMIT".
                sControlCaption = CLASS_NAME + "_" + btnSubmit.Name;
                btnSubmit.Text = ResourceFetcher.GetStringValue(sControlCaption.ToUpper());
            }
            catch (Exception objException)
            {
                MainUserControl.LogError(CLASS_NAME, "OnLanguageChanged", objException);
            }
            finally
            {
                sControlCaption = null;
            }
        }

        #region Events declared by Popup Window

        public delegate string GetComments();
        public event GetComments OnGetComments;
        /// <summary>
        /// Answers the presenter's request by asking this view's own subscribers; with several
        /// subscribers the last one's result is returned, and with none, or after an exception,
        /// null is returned.
        /// </summary>
        private string CommentsView_OnGetComments()
        {
            try
            {
                if (OnGetComments != null)
                {
                    return OnGetComments();
                }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "CommentsView_OnGetComments", ex);
            }
            return null;
        }

        private void btnSubmit_Click(object sender, EventArgs e)
        {
            try
            {
                // An empty box shows a stop alert and raises nothing; text made only of spaces is
                // not empty and passes this check.
                if (string.IsNullOrEmpty(m_richTextBoxComments.Text))
                {
                    PrinoVex.Gadgets.Util.ShowAlert(MessageClass.CompanyName, MessageClass.ProductName, ResourceFetcher.UTIL_MSG.UTIL_MSG_PLEASE_ADD_COMMENTS, PrinoVex.Gadgets.Choice.OK, PrinoVex.Gadgets.IconType.Stop);
                        return;
                }
                if (OnSubmitComments != null)
                {
                    // Subscribers get the box's text exactly as typed.
                    OnSubmitComments(m_richTextBoxComments.Text);
                }
            }
            catch (Exception objException)
            {
                MainUserControl.LogError(CLASS_NAME, "btnSubmit_Click", objException);
            }
        }
        #endregion

        #region Dispose
        /// <summary>
        /// To Dispose the members.
        /// </summary>
        protected void DisposeMembers()
        {
            try
            {
                // Only the text box is disposed here; the rest of the child controls are released
                // by the base Dispose of the control tree.
                if (m_richTextBoxComments != null)
                {
                    m_richTextBoxComments.Dispose();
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
            // Designer components go first, then this view's member, then the base class; errors
            // in DisposeMembers are logged so base.Dispose still runs.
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
