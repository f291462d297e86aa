/*
 * Shows a task in a hosted detail task control, clearing and refilling it on each load. As in the
 * contact view, ResetControl marshals to the UI thread and detaches all child controls, and
 * LoadViewDetails adds the task control back before assigning values. Errors in loading are logged
 * and reported as a false result.
 */
using System;
using System.Windows.Forms;
using GalneVan.Widgets.BriroNex.TabPages.Presenter;
using SysPreviewControls.UserControls.Task;

namespace GalneVan.Widgets.BriroNex.TabPages.View
{
    public partial class TaskView : ViewUserControl
    {
        private string CLASS_NAME = "TaskView";

        internal delegate void UpdateUI();
        public TaskView()
        {
            InitializeComponent();
        }

        protected override void createPresenter()
        {
            string strMethodName = "createPresenter";
            try
            {
                ObjViewPresenter = new TaskViewPresenter();
            }
            catch (Exception ex) { MainUserControl.LogError(CLASS_NAME, strMethodName, ex); }
        }

        /// <summary>
        /// This method returns true when the task was shown, and false if an error occurred.
        /// </summary>
        internal override bool LoadViewDetails(object p_viewDetails)
        {
            string strMethodName = "LoadViewDetails";
            bool blnResults = false;
            try
            {
                SetNoPreviewImage();
                if (!Controls.Contains(detailTaskView1))
                {
                    Controls.Add(detailTaskView1);
                }
                detailTaskView1.ClearValues();
                // Highlight tokens are requested as in the other views, but the task control's
                // AssignValues takes only the details.
                GetHighlightToken();
                detailTaskView1.AssignValues(p_viewDetails);
                blnResults = true;
                return blnResults;
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, strMethodName, ex);
                return blnResults;
            }
            finally
            {
                p_viewDetails = null;
            }
        }

        internal override void OnLanguageChanged()
        {
            base.OnLanguageChanged();
            // The base language change runs first; the task control takes no language argument,
            // unlike the contact view.
            detailTaskView1.ChangeLanguage();
        }

        internal override void ResetControl()
        {
            if (InvokeRequired)
            {
                Invoke(new UpdateUI(ResetControl));
                return;
            }
            base.ResetControl();
            if (Controls.Contains(detailTaskView1))
            {
                // Clearing every child control detaches the task view; LoadViewDetails adds it
                // back on the next load.
                Controls.Clear();
            }
            detailTaskView1.ClearValues();
        }

        /// <summary>
        /// Disposes the designer components, then defers to the base control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
