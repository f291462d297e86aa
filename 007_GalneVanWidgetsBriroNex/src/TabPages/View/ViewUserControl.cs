/*
 * Base WinForms control for the view tab pages. Derived views override createPresenter,
 * LoadViewDetails and ResetControl, and this class connects them to a presenter. Assigning
 * ObjViewPresenter subscribes private handlers to the presenter's events, and those handlers pass
 * each request on to this control's public events or to overridable m_ methods. LoadView raises
 * OnShowProcessing and asks the presenter for details. The presenter's OnLoadViewDetails handler
 * moves to the UI thread, calls the derived LoadViewDetails and then raises OnHideProcessing.
 * SetNoPreviewImage picks the background from static MessageClass state.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using SelriVel.UI.MailPreview;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using System.Drawing;
using GalneVan.Tools.SysMVPCommon;
using GalneVan.Widgets.BriroNex.TabPages.Presenter;

namespace GalneVan.Widgets.BriroNex.TabPages.View
{
    /// <summary>
    /// The view control is the abstract class which other view control (for view tab pages in Mail list view) inherits. 
    /// This class is a base class for all other view classes.The class contains virtual and abstract methods that needs to be overriden
    /// </summary>
    public class ViewUserControl : MVPUserControlView
    {
        /// <summary>
        /// The constructor replaces this with the runtime type name, so log entries from these base
        /// methods name the derived view, for example RTFView.
        /// </summary>
        string CLASS_NAME = "ViewUserControl";

        /// <summary>
        /// ViewUserControl Default Constructor
        /// </summary>
        public ViewUserControl() 
        {
            try
            {
                CLASS_NAME = this.GetType().Name;
                InitializeComponent();
                this.Dock = DockStyle.Fill; 
                // createPresenter is virtual and runs before the derived constructor body, so an
                // override runs before the derived view's own InitializeComponent has created its
                // controls. An exception here is logged and construction still completes.
                createPresenter();
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "Constructor", ex);
            }
        }
     
        #region Events

        /// <summary>
        /// Most of these events are raised again from the presenter handlers below. The
        /// value-returning handlers give null when nothing subscribes.
        /// </summary>
        public event ShowProcessing OnShowProcessing;
        public event HideProcessing OnHideProcessing;
        public event delegate_OnGetHighlightTokens OnGetHighlightTokens;
        public event GetMailImportanceDTDelegate OnGetMailImportanceDT;
        public event GetHighlightedHtmlBody OnGetHighlightedHtmlBody;
        public event FileCreated OnFileCreated;
        public event RequestItem OnRequestItem;
        public event RequestTagDescription OnRequestTagDescription;
        public event NonHtmlBodyFound onNonHtmlBodyFound;
        public event GetHighlightingTokesForField onGetHighlightingTokesForField;

        #endregion

        #region Variables

        /// <summary>
        /// Backing field for ObjViewPresenter. Assign it through the property so presenter events
        /// are registered and unregistered along with it.
        /// </summary>
        ViewPresenter m_objViewPresenter;
        /// <summary>
        /// Set by m_ShowProcessing and cleared by m_HideProcessing, but each changes it only when
        /// its own event has a subscriber.
        /// </summary>
        private bool isBusy = false;
        /// <summary>
        /// Set by callers through IsViewAlreadyLoaded and cleared by ResetControl.
        /// </summary>
        private bool isViewAlreadyLoaded;
        private System.ComponentModel.IContainer components;
        #endregion

        #region  public Properties

        /// <summary>
        /// Gets or Sets the Presenter class that is used to register and unregister events
        /// </summary>
        internal ViewPresenter ObjViewPresenter
        {
            get
            {
                return m_objViewPresenter;
            }
            set
            {
                string Methodname = MethodBase.GetCurrentMethod().Name;
                try
                {
                    // Unregistering happens before the field changes because
                    // RegisterEvents_Presenter reads ObjViewPresenter. This way the handlers are
                    // removed from the old presenter, not from the new one. Assigning the same
                    // presenter again unregisters it and then registers it again.
                    if (m_objViewPresenter != null)
                    {
                        RegisterEvents_Presenter(false);
                        m_objViewPresenter = null;
                    }

                    m_objViewPresenter = value;
                    if (m_objViewPresenter != null)
                    {
                        // Subscribing happens only after the field holds the new presenter, since
                        // RegisterEvents_Presenter dereferences ObjViewPresenter.
                        RegisterEvents_Presenter(true);
                    }
                }
                catch (Exception ex)
                {
                    MainUserControl.LogError(CLASS_NAME, Methodname, ex);
                }
            }
        }

        /// <summary>
        /// Gets or sets the value which determines whether view is busy collecting data from presenter
        /// </summary>
        internal bool IsBusy
        {
            get
            {
                return isBusy;
            }
            set
            {
                isBusy = value;
            }
        }

        /// <summary>
        /// property to check whether the validation is already done for the same file
        /// </summary>
        public bool IsViewAlreadyLoaded
        {
            get { return isViewAlreadyLoaded; }
            set { isViewAlreadyLoaded = value; }
        }
        #endregion

        #region Delegates

        /// <summary>
        /// delegate to load the views internally(except PropertyView)
        /// </summary>
        internal delegate bool delegate_LoadView(object p_viewDetails);
        /// <summary>
        /// delegate to get the highlight tokens
        /// </summary>
        public delegate Dictionary<string, HighlightTokens[]> delegate_OnGetHighlightTokens();

        public delegate void ShowProcessing();
        public delegate void HideProcessing();

        public delegate DataTable GetMailImportanceDTDelegate();
        public delegate string GetHighlightedHtmlBody(string p_HtmlBody);
        public delegate void FileCreated(string p_filePath);
        /// <summary>
        /// Lets the presenter ask this view's subscribers for an item, or a tag's descriptions, by
        /// item identifier.
        /// </summary>
        public delegate Object RequestItem(object p_itemID);
        public delegate Dictionary<string, string> RequestTagDescription(string TagName, object p_itemID);
        public delegate void NonHtmlBodyFound(string p_body);
        public delegate HighlightTokens[] GetHighlightingTokesForField(string FieldName, string FieldValue);

        #endregion

        #region Private Methods

        /// <summary>
        /// creates the object for the presenter class for this view
        /// </summary>
        protected virtual void createPresenter()
        {
            //To be overriden by the child class
        }

        #endregion 

        #region Public methods

        /// <summary>
        /// LoadViewDetails method of the base view class is overriden in all the other views. 
        /// This method is used to dynamically assign the values for the various view components
        /// </summary>
        internal virtual bool LoadViewDetails(object p_viewDetails)
        {
            // The base version shows nothing and reports failure. Derived views return true once
            // their content is displayed.
            return false;
        }

        /// <summary>
        /// Set No Previewimage in view
        /// </summary>
        public void SetNoPreviewImage()
        {
            // Chooses between the shared start image and the no-preview image kept in
            // MessageClass. Each image is loaded once into a static cache and then reused by every
            // view.
            try
            {

                // In start-image mode, the in-memory home page bitmap takes precedence over the
                // home page file path.
                if (MessageClass.IsSatrtImage)
                {

                    if (MessageClass.bit_Image_HomePage != null)
                    {
                        // The first caller fills the shared cache and always sets its own
                        // background. Later callers set it only while their background is empty,
                        // so a view already showing the preview image keeps it.
                        if (MessageClass.StartImage == null)
                        {
                            MessageClass.StartImage = MessageClass.bit_Image_HomePage;
                            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
                            this.BackgroundImage = (Image)MessageClass.bit_Image_HomePage;
                        }
                        else if (this.BackgroundImage == null)
                        {
                            this.BackgroundImage = MessageClass.StartImage;
                            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
                        }
                    }
                    else if (!string.IsNullOrEmpty(MessageClass.str_Image_HomePageFilePath))
                    {
                        if (MessageClass.StartImage == null)
                        {
                            // Image.FromFile keeps the file open for the image's lifetime and
                            // throws if the file is missing or not an image. The exception is
                            // logged below, StartImage stays null and the background is unchanged.
                            MessageClass.StartImage = System.Drawing.Image.FromFile(MessageClass.str_Image_HomePageFilePath);
                            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
                            this.BackgroundImage = MessageClass.StartImage;
                        }
                        else if (this.BackgroundImage == null)
                        {
                            this.BackgroundImage = MessageClass.StartImage;
                            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
                        }
                    }
                }
                else if (!string.IsNullOrEmpty(MessageClass.str_Image_NoPreviewAvailableFilePath))
                {
                    if (MessageClass.PreviewImage == null)
                    {
                        // In no-preview mode the file is read once into MessageClass.PreviewImage.
                        // Later calls reuse that cached image.
                        MessageClass.PreviewImage = System.Drawing.Image.FromFile(MessageClass.str_Image_NoPreviewAvailableFilePath);
                        this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
                        this.BackgroundImage = MessageClass.PreviewImage;
                    }
                    else if (this.BackgroundImage == null || this.BackgroundImage.Equals(MessageClass.StartImage))
                    {
                        // Here the background is replaced when it is empty or is the cached start
                        // image. Example: a view showing the start image that is called again
                        // after IsSatrtImage turns false switches to the preview image, while any
                        // other background is kept.
                        this.BackgroundImage = MessageClass.PreviewImage;
                        this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
                    }
                }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "SetNoPreviewImage", ex);
            }
        }

        /// <summary>
        /// method for calling the method in the presenter class
        /// </summary>
        internal void LoadView(Object p_objectToView)
        {
            try
            {

                // With no presenter, as in PropertiesView, nothing happens: no processing
                // indicator and no load.
                if (ObjViewPresenter != null)
                {
                    //show processing page
                    m_ShowProcessing();

                    // No result is taken from this call. Display and hiding of the processing
                    // indicator happen in ObjViewPresenter_OnLoadViewDetails when the presenter
                    // raises OnLoadViewDetails.
                    ObjViewPresenter.GetViewDetails(p_objectToView);

                }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "LoadView", ex);
            }

        }

        /// <summary>
        /// Changes langauge of the controls in presenter
        /// </summary>
        internal virtual void OnLanguageChanged()
        {
            //to be overriden by child classes
        }

        /// <summary>
        /// resets the controls to its initial state
        /// </summary>
        internal virtual void ResetControl()
        {
            try
            {
                // Derived overrides call this after clearing their own controls, so the next load
                // is not treated as already done.
                isViewAlreadyLoaded = false;
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "ResetControl", ex);
            }
        }

        /// <summary>
        /// method to get the HighlightTokens from the search tab
        /// </summary>
        public Dictionary<string, HighlightTokens[]> GetHighlightToken()
        {
            Dictionary<string, HighlightTokens[]> GetHighlightTokens = null;
            // Returns null when nothing subscribes, so callers must handle a null dictionary.
            if (OnGetHighlightTokens != null)
            {
                GetHighlightTokens = OnGetHighlightTokens();
            }
            return GetHighlightTokens;
        }

        #endregion

        #region protected Methods

        /// <summary>
        /// This method is used when registering/unregistering an event handler with the presenter class. The child calsses may override this method
        /// </summary>
        protected virtual void RegisterEvents_Presenter(bool p_register)
        {
            // Removal builds new delegates, and they still match the ones added because delegate
            // equality compares the target and the method. An override that skips this base call
            // leaves these eight handlers unwired.
            if (p_register)
            {
                ObjViewPresenter.OnLoadViewDetails += new ViewPresenter.LoadViewDetails(ObjViewPresenter_OnLoadViewDetails);
                ObjViewPresenter.OnGetHighlightedHtmlBody += new ViewPresenter.GetHighlightedHtmlBody(ObjViewPresenter_OnGetHighlightedHtmlBody);
                ObjViewPresenter.OnGetHighlightTokens += new ViewPresenter.delegate_OnGetHighlightTokens(ObjViewPresenter_OnGetHighlightTokens);
                ObjViewPresenter.OnFileCreated += new ViewPresenter.FileCreated(ObjViewPresenter_OnFileCreated);
                ObjViewPresenter.OnRequestItem += new ViewPresenter.RequestItem(ObjViewPresenter_OnRequestItem);
                ObjViewPresenter.OnNonHtmlBodyFound += new ViewPresenter.NonHtmlBodyFound(ObjViewPresenter_OnRTFBodyFound);
                ObjViewPresenter.onGetHighlightingTokesForField += new ViewPresenter.GetHighlightingTokesForField(ObjViewPresenter_onGetHighlightingTokesForField);
                ObjViewPresenter.OnRequestGetTagDescription += new ViewPresenter.RequestGetTagDescription(ObjViewPresenter_OnRequestTagDescription);
            }
            else
            {
                ObjViewPresenter.OnLoadViewDetails -= new ViewPresenter.LoadViewDetails(ObjViewPresenter_OnLoadViewDetails);
                ObjViewPresenter.OnGetHighlightedHtmlBody -= new ViewPresenter.GetHighlightedHtmlBody(ObjViewPresenter_OnGetHighlightedHtmlBody);
                ObjViewPresenter.OnGetHighlightTokens -= new ViewPresenter.delegate_OnGetHighlightTokens(ObjViewPresenter_OnGetHighlightTokens);
                ObjViewPresenter.OnFileCreated -= new ViewPresenter.FileCreated(ObjViewPresenter_OnFileCreated);
                ObjViewPresenter.OnRequestItem -= new ViewPresenter.RequestItem(ObjViewPresenter_OnRequestItem);
                ObjViewPresenter.OnNonHtmlBodyFound -= new ViewPresenter.NonHtmlBodyFound(ObjViewPresenter_OnRTFBodyFound);
                ObjViewPresenter.onGetHighlightingTokesForField -= new ViewPresenter.GetHighlightingTokesForField(ObjViewPresenter_onGetHighlightingTokesForField);
                ObjViewPresenter.OnRequestGetTagDescription -= new ViewPresenter.RequestGetTagDescription(ObjViewPresenter_OnRequestTagDescription);
            }
        }

        /// <summary>
        /// Passes on the presenter's request for one field's highlight tokens and returns null when
        /// nothing subscribes. It has no try/catch, so a subscriber's exception reaches the
        /// presenter.
        /// </summary>
        private HighlightTokens[] ObjViewPresenter_onGetHighlightingTokesForField(string FieldName, string FieldValue)
        {
            HighlightTokens[] HighlightTokenSet = null;
            if (onGetHighlightingTokesForField != null)
                HighlightTokenSet = onGetHighlightingTokesForField(FieldName, FieldValue);

            return HighlightTokenSet;
        }

        /// <summary>
        /// Also has no try/catch, so an exception from the onNonHtmlBodyFound subscriber propagates
        /// to the presenter that raised the event.
        /// </summary>
        private void ObjViewPresenter_OnRTFBodyFound(String p_body)
        {
            if (onNonHtmlBodyFound != null)
                onNonHtmlBodyFound(p_body);
        }

        /// <summary>
        /// method to get the view details from the presenter class
        /// </summary>
        protected bool ObjViewPresenter_OnLoadViewDetails(object p_viewDetails)
        {
            // On a worker thread, Invoke re-enters this method synchronously on the UI thread.
            // That inner call loads the view and hides the processing indicator there.
            try
            {
                //check if we need to invoke this method and are allowed to (Cross thread access issue)
                if (this.InvokeRequired)
                {
                    //invoke the event
                    this.Invoke(new delegate_LoadView(ObjViewPresenter_OnLoadViewDetails), new object[] { p_viewDetails });

                    // The worker-thread caller gets false whatever the UI-thread call returned.
                    // m_HideProcessing does not run a second time, because this return comes
                    // before the try/finally below.
                    return false;
                }

                // The finally hides the processing indicator whether LoadViewDetails returns or
                // throws. A thrown exception is then logged by the outer catch and the method
                // returns false.
                try
                {
                    //Call Load all the view's relevant contents from the overriden method of the derived class
                    return LoadViewDetails(p_viewDetails);
                }

                finally
                {
                    //hide the processing window
                    m_HideProcessing();
                }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "ObjViewPresenter_OnLoadViewDetails", ex);
            }

            return false;
        }

        /// <summary>
        /// Disposes the control and your members
        /// </summary>
        protected void DisposeMembers()
        {
            try
            {
                // Unregistering removes the presenter's references to this control's handlers
                // before disposal. Setting the property to null then leaves no presenter attached.
                if (ObjViewPresenter != null)
                {
                    RegisterEvents_Presenter(false);
                }
                ObjViewPresenter = null;
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "  DisposeMembers", ex);
            }
        }

        private Object ObjViewPresenter_OnRequestItem(object p_itemID)
        {
            try
            {
                // Goes through the virtual m_OnRequestItem, so a derived view can answer item
                // requests itself. An exception is logged and null is returned.
                return m_OnRequestItem(p_itemID);
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "ObjViewPresenter_OnRequestItem", ex);
            }
            finally
            {
                p_itemID = null;
            }
            return null;
        }

        private Dictionary<string, string> ObjViewPresenter_OnRequestTagDescription(string TagName, object p_itemID)
        {
            try
            {
                // Goes through the virtual m_OnRequestTagDescription. Failure is logged and yields
                // null.
                return m_OnRequestTagDescription(TagName, p_itemID);
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "ObjViewPresenter_OnRequestTagDescription", ex);
            }
            finally
            {
                p_itemID = null;
            }
            return null;
        }

        protected Dictionary<string, HighlightTokens[]> ObjViewPresenter_OnGetHighlightTokens()
        {
            try
            {
                if (OnGetHighlightTokens != null)
                {
                    return OnGetHighlightTokens();
                }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "ObjViewPresenter_OnGetHighlightTokens", ex);
            }
            return null;

        }

        /// <summary>
        /// When nothing subscribes or the subscriber throws, this returns null, not the
        /// unhighlighted body it was given.
        /// </summary>
        protected string ObjViewPresenter_OnGetHighlightedHtmlBody(string p_HtmlBody)
        {
            try
            {
                if (OnGetHighlightedHtmlBody != null)
                {
                    return OnGetHighlightedHtmlBody(p_HtmlBody);
                }

            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "ObjViewPresenter_OnGetHighlightedHtmlBody", ex);
            }
            finally
            {
                p_HtmlBody = null;
            }
            return null;
        }

        protected void ObjViewPresenter_OnFileCreated(string p_filePath)
        {
            try
            {
                if (OnFileCreated != null)
                {
                    OnFileCreated(p_filePath);
                }

            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "ObjViewPresenter_OnFileCreated", ex);
            }
            finally
            {
                p_filePath = null;
            }
        }

        /// <summary>
        /// The default answer comes from the OnRequestItem subscriber. The result is null when
        /// there is none or when it throws.
        /// </summary>
        protected virtual object m_OnRequestItem(object p_itemID)
        {
            try
            {
                if (OnRequestItem != null)
                {
                    return OnRequestItem(p_itemID);
                }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "m_OnRequestItem", ex);
            }
            finally
            {
                p_itemID = null;
            }
            return null;
        }

        /// <summary>
        /// The default answer comes from the OnRequestTagDescription subscriber. The result is null
        /// when there is none or when it throws.
        /// </summary>
        protected virtual Dictionary<string, string> m_OnRequestTagDescription(string TagName, object p_itemID)
        {
            try
            {
                if (OnRequestTagDescription != null)
                {
                    return OnRequestTagDescription(TagName, p_itemID);
                }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "m_OnRequestTagDescription", ex);
            }
            finally
            {
                p_itemID = null;
            }
            return null;
        }

        /// <summary>
        /// Shows the processing window
        /// </summary>
        protected virtual void m_ShowProcessing()
        {
            try
            {
                // IsBusy becomes true only when something handles OnShowProcessing. With no
                // subscriber, the view never reports busy.
                if (OnShowProcessing != null)
                {
                    IsBusy = true;
                    OnShowProcessing();
                }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "m_ShowProcessing", ex);
            }
        }
        /// <summary>
        ///    Hide the processing window
        /// </summary>
        protected virtual void m_HideProcessing()
        {
            try
            {
                if (OnHideProcessing != null)
                {
                    // IsBusy is cleared only when OnHideProcessing has a subscriber. With a show
                    // handler but no hide handler, IsBusy stays true after a load.
                    IsBusy = false;
                    OnHideProcessing();
                }

            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "m_HideProcessing", ex);
            }
        }
        #endregion Processing Methods

        #region Dispose Methods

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
                // Derived views dispose their own controls first and reach this through
                // base.Dispose. Presenter events are then removed before the underlying control is
                // disposed.
                DisposeMembers();
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, " Dispose", ex);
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
            this.SuspendLayout();
            // 
            // ViewUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "ViewUserControl";
            this.ResumeLayout(false);

        }
        #endregion
    }
}
