/*
 * Shows a contact in a hosted detail contact control, which is cleared and refilled with highlight
 * tokens on each load. ResetControl detaches every child control, and LoadViewDetails adds the
 * contact control back before filling it, so the two depend on each other. Reset re-invokes itself
 * on the UI thread when needed.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using GalneVan.Widgets.BriroNex.TabPages.Presenter;
using SysPreviewControls.UserControls.Contacts;
using SelriVel.UI.MailPreview;

namespace GalneVan.Widgets.BriroNex.TabPages.View
{
    public partial class NormalContactView : ViewUserControl
    {
        private const string CLASS_NAME = "NormalContactView";

        internal delegate void UpdateUI();
        public NormalContactView()
        {
            try
            {
                // Any exception from InitializeComponent is swallowed without logging.
                InitializeComponent();               
            }
            catch (Exception)
            {
            }

        }

        protected override void createPresenter()
        {
            string strMethodName = "createPresenter";
            try
            {
                ObjViewPresenter = new NormalContactViewPresenter();
            }
            catch (Exception ex) { MainUserControl.LogError(CLASS_NAME, strMethodName, ex); }
        }

        internal override bool LoadViewDetails(object p_viewDetails)
        {
            string strMethodName = "LoadViewDetails";
            bool blnResults = false;
            Dictionary<string, HighlightTokens[]> dicHighlightToken = null;
            try
            {
                SetNoPreviewImage();
                if (!Controls.Contains(ObjDetailContactView))
                {
                    Controls.Add(ObjDetailContactView);
                }
                ObjDetailContactView.ClearValues();
                dicHighlightToken = GetHighlightToken();
                // The result is the contact control's own AssignValues result, not simply true as
                // in the calendar and task views.
                blnResults = ObjDetailContactView.AssignValues(p_viewDetails, dicHighlightToken);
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
                dicHighlightToken = null;
            }
        }

        internal override void OnLanguageChanged()
        {
            base.OnLanguageChanged();            
            // The base view handles its language change first, then the contact control is given
            // the currently selected language.
            ObjDetailContactView.ChangeLanguage(ResourceMapper.SelectedLanguage);
        }

        internal override void ResetControl()
        {

            if (InvokeRequired)
            {
                Invoke(new UpdateUI(ResetControl));
                return;
            }
            base.ResetControl();
            if (Controls.Contains(ObjDetailContactView))
            { 
                // Controls.Clear removes every child control, not only the contact view;
                // LoadViewDetails adds it back on the next load.
                Controls.Clear(); 
            }
            ObjDetailContactView.ClearValues();
        }

       #region DISPOSE
        protected override void Dispose(bool disposing)
       {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            try
            {
                if (ObjDetailContactView != null) { ObjDetailContactView.Dispose(); }
            }
            catch (Exception) { }
            finally
            {
                // The field is nulled even when disposal throws, and disposal errors are ignored
                // so base.Dispose still runs.
                ObjDetailContactView = null;
            }
            base.Dispose(disposing);
        }
        #endregion

    }
}
