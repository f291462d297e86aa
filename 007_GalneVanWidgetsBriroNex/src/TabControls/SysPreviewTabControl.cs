/*
 * Hosts a set of mail preview views as pages of a flat tab control and relays everything they ask
 * for or report to the host application. InitializeComponent builds four pages. init then attaches
 * presenters, and initTabPages records each page's view in a registry keyed by the view's Name,
 * renames the page to that key and hooks the view's events to forwarding methods. The host passes
 * an item to SetObjectToView, and the presenter takes it. The selected tab, or the first one, is
 * then filled through OnTabChanged, and each view's IsViewAlreadyLoaded flag stops repeated loads
 * until a new item arrives. Requests from views for items, comments, highlighting, IP details and
 * importance data go to the host's events, returning null or the unchanged input when no handler
 * is attached. Tab visibility, language changes and refreshes all work through the same key map
 * and run on the UI thread.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using System.Drawing;
using System.IO;
using System.ComponentModel;
using GalneVan.Widgets.BriroNex.TabPages.View;
using GalneVan.Widgets.BriroNex.TabControls.Presenter;
using GalneVan.Widgets.BriroNex.TabPages.Presenter;
using GalneVan.Tools.SysMVPCommon;
using SelriVel.UI.MailPreview;
using TORTEZA.SysMessagingItems;
using GalneVan.Tools;


namespace GalneVan.Widgets.BriroNex.TabControls
{
    #region INTERFACE - SysPreviewTabControl
    /// <summary>
    /// Interface with methods to be implemented by developer for support.
    /// </summary>
    public partial class SysPreviewTabControl
    {
        #region Delegates

        /// <summary>
        /// Raised through p_control_NonHtmlBodyFound whenever a registered view fires its
        /// onNonHtmlBodyFound, passing the body text on unchanged to the host.
        /// </summary>
        public delegate void NonHtmlBodyFound(string p_body);
        public event NonHtmlBodyFound onNonHtmlBodyFound;

        /// <summary>
        /// Interface to request item from host.
        /// </summary>
        /// <param name="p_itemID">Unique identifier for item.</param>
        /// <returns>Item requested</returns>
        public delegate object RequestItem(object p_itemID);
        /// <summary>
        /// The host answers item requests from both the presenter and every registered view; with
        /// no subscriber, SysPreviewTabControl_OnRequestItem returns null.
        /// </summary>
        public event RequestItem OnRequestItem;
        /// <summary>
        /// Asked with a tag name and item identifier; the host's dictionary is returned as is, or
        /// null when nobody subscribes or the handler throws.
        /// </summary>
        public delegate Dictionary<string, string> RequestTagDescription(string TagName, object p_itemID);
        public event RequestTagDescription OnRequestTagDescription;

        /// <summary>
        /// Interface to get comments from host application.
        /// </summary>
        /// <returns>String containing comments of mail.</returns>
        public delegate string GetComments();
        /// <summary>
        /// Backs the comments view's read request through CommentsView_OnGetComments, which yields
        /// null when this event has no handler.
        /// </summary>
        public event GetComments OnGetComments;

        /// <summary>
        /// Interface to submit comments for mail to host application.
        /// </summary>
        /// <param name="p_strComment">Comments for mail.</param>
        public delegate void SubmitComments(string p_strComment);
        /// <summary>
        /// Receives text that the comments view submits; nothing happens when it is unsubscribed,
        /// and a throwing handler is only logged.
        /// </summary>
        public event SubmitComments OnSubmitComments;

        /// <summary>
        /// Delegate to get ip details
        /// </summary>
        /// <param name="p_IP"></param>
        /// <returns></returns>
        public delegate IPDetails GetIPDetails(string p_IP);
        /// <summary>
        /// Used by the email hop view, hooked in initTabPages through RegisterEvents_HopView, to
        /// look up an address; the answer is null without a handler.
        /// </summary>
        public event GetIPDetails OnGetIPDetails;

        /// <summary>
        /// Delegate to get highlight tokens 
        /// </summary>
        /// <returns></returns>
        public delegate HighlightTokens[] GetTokenArray(string p_tokenName);
        public event GetTokenArray OnGetTokenArray;
        /// <summary>
        /// Supplies highlight tokens grouped by name for the views; View_OnGetHighlightTokens
        /// returns null if no handler is attached.
        /// </summary>
        public delegate Dictionary<string, HighlightTokens[]> delegate_OnGetHighlightTokens();
        public event delegate_OnGetHighlightTokens OnGetHighlightTokens;

        /// <summary>
        /// Delegate to get highlighted body 
        /// </summary>
        /// <param name="p_HtmlBody"></param>
        /// <returns></returns>
        public delegate string GetHighlightedHtmlBody(string p_HtmlBody);
        /// <summary>
        /// With no handler attached, View_OnGetHighlightedHtmlBody hands the original HTML back
        /// unchanged, so the host need not subscribe for bodies to display.
        /// </summary>
        public event GetHighlightedHtmlBody OnGetHighlightedHtmlBody;

        /// <summary>
        /// Delegate to get Mail Importance data table
        /// </summary>
        /// <returns></returns>
        public delegate DataTable GetMailImportanceDT(object p_MailID);
        /// <summary>
        /// Answered per mail identifier for the importance view; p_control_GetMailImportanceDTEvent
        /// returns null when there is no handler or when the handler throws.
        /// </summary>
        public event GetMailImportanceDT onGetMailImportanceDT;
        #endregion

        #region Delegation Events

        #region Show Processing

        /// <summary>
        /// Delegate to show processing form.
        /// </summary>
        /// <param name="p_itemType">Item for which processing form is shown.</param>
        public delegate void ShowProcessing(string p_itemType);
        /// <summary>
        /// Raised by View_OnShowProcessing with the Name of the presenter's item type; having a
        /// subscriber is also what lets that method set IsBusy and disable the tabs.
        /// </summary>
        public event ShowProcessing OnShowProcessing;

        #endregion Show Processing

        #region Hide Processing

        /// <summary>
        /// Delegate to hide processing form.
        /// </summary>
        /// <param name="p_itemType">Item for which processing form is hidden.</param>
        public delegate void HideProcessing(string p_itemType);
        /// <summary>
        /// Counterpart of OnShowProcessing; View_OnHideProcessing clears IsBusy and re-enables the
        /// tab control only when this event has a subscriber.
        /// </summary>
        public event HideProcessing OnHideProcessing;

        #endregion Hide Processing

        #region Get HighlightingTokesForField

        public delegate HighlightTokens[] GetHighlightingTokesForField(string FieldName, string FieldValue);
        /// <summary>
        /// Forwarded for views that ask for tokens for one field name and value; null comes back
        /// when the host does not subscribe.
        /// </summary>
        public event GetHighlightingTokesForField onGetHighlightingTokesForField;

        

        #endregion

        #endregion Delegation Events
    }
    #endregion INTERFACE - SysPreviewTabControl

    public partial class SysPreviewTabControl : MVPUserControlView
    {
        #region PRIVATE_VARIABLES


        /// <summary>
        /// Class name.
        /// </summary>
        private string CLASS_NAME = "SysPreviewTabControl";

        /// <summary>
        /// Each of the four views below is created by InitializeComponent on its own designer page,
        /// and its Name later serves as its key in m_objTabPagesInfo.
        /// </summary>
        private TabPage tabPageNormalMailView;
        internal GalneVan.Widgets.BriroNex.TabPages.View.NormalMailView m_normalMailView;

        private TabPage tabPageMailPropertiesView;
        internal PropertiesView m_mailPropertiesView;

        private TabPage tabPageHexView;
        internal GalneVan.Widgets.BriroNex.TabPages.View.HexView m_hexView;

        /// <summary>
        /// Pages are added to and removed from this control as tabs are shown or hidden, so its
        /// TabPages holds only the visible subset of the registered views.
        /// </summary>
        protected internal FlatTabControl m_tabControl;
        /// <summary>
        /// Last view passed to OnTabChanged; SetObjectToView reloads this same view for a new item,
        /// and DisposeTabs disposes it.
        /// </summary>
        internal GalneVan.Widgets.BriroNex.TabPages.View.ViewUserControl m_previouslySelectedTab;
        /// <summary>
        /// Reached through ObjTabControlPresenter, whose setter moves the OnRequestItem
        /// subscription from the old presenter to the new one.
        /// </summary>
        private SysPreviewTabControlPresenter m_objTabControlPresenter;
        /// <summary>
        /// Set true when processing starts and false when it ends, but only while the host handles
        /// OnShowProcessing and OnHideProcessing.
        /// </summary>
        private bool isBusy = false;

        private TabPage tabPageCommentsView;
        internal GalneVan.Widgets.BriroNex.TabPages.View.CommentsView m_commentsView;

        private bool m_visiblityOfBCC = true;
        
        /// <summary>
        /// Registry of every view found by initTabPages, keyed by the view's Name; it is null
        /// before initTabPages runs and again after DisposeTabs.
        /// </summary>
        TabPagesInformation m_objTabPagesInfo;

        #endregion PRIVATE_VARIABLES

        #region PUBLIC_PROPERTIES

        /// <summary>
        /// Public Access for Company Name.
        /// </summary>
        public string CompanyName 
        {
            // The value lives on MessageClass rather than on this control, so reading it returns
            // whatever was last written there.
            get
            {
                return MessageClass.CompanyName;
            }
            set
            {
                MessageClass.CompanyName = value;
            }
        }

        /// <summary>
        /// Like CompanyName, ProductName and ProductVersion read and write MessageClass directly
        /// and keep no copy in the control.
        /// </summary>
        public string ProductName
        {
            get
            {
                return MessageClass.ProductName;
            }
            set
            {
                MessageClass.ProductName = value;
            }
        }

        public string ProductVersion
        {
            get
            {
                return MessageClass.ProductVersion;
            }
            set
            {
                MessageClass.ProductVersion = value;
            }
        }

        /// <summary>
        /// Public Access for Image display when no preview available.
        /// </summary>
        public static string Image_NoPreviewAvailableFilePath
        {
            // These static wrappers store settings on MessageClass, so a value written here is
            // seen by every instance of this control in the process.
            get
            {
                return MessageClass.str_Image_NoPreviewAvailableFilePath;
            }
            set
            {
                MessageClass.str_Image_NoPreviewAvailableFilePath = value;
            }
        }

        public static string Image_HomePageFilePath
        {
            get
            {
                return MessageClass.str_Image_HomePageFilePath;
            }
            set
            {
                MessageClass.str_Image_HomePageFilePath = value;
            }
        }

        /// <summary>
        /// DisposeTabs sets this shared bitmap to null, so disposing any one instance clears the
        /// home page image for all instances.
        /// </summary>
        public static System.Drawing.Bitmap Image_HomePage
        {
            get
            {
                return MessageClass.bit_Image_HomePage;
            }
            set
            {
                MessageClass.bit_Image_HomePage = value;
            }
        }
        
        /// <summary>
        /// Public Property to enable disable Startup Image.
        /// </summary>
        public static bool IsFirstImage
        {
            // Reads and writes MessageClass.IsSatrtImage, shared across instances like the other
            // static settings.
            get 
            { 
                return MessageClass.IsSatrtImage; 
            }
            set 
            {
                MessageClass.IsSatrtImage = value;
            }
        }

        /// <summary>
        /// Static switch kept on MessageClass as ShowTagListInContrl; setting it changes the value
        /// for every instance.
        /// </summary>
        public static bool ShowTagList
        {
            get { return MessageClass.ShowTagListInContrl; }
            set
            {
                MessageClass.ShowTagListInContrl = value;
            }
        }

        public static bool ShowMAPControl
        {
            get { return MessageClass.ShowMAPContrl; }
            set
            {
                MessageClass.ShowMAPContrl = value;
            }
        }

        public static string DSOFramerDllPath
        {
            get { return MessageClass.str_DSOFramerDllPath; }
            set
            {
                MessageClass.str_DSOFramerDllPath = value;
            }
        }

        /// <summary>
        /// Kept on MessageClass; the two-argument constructor writes this and AppDestinationPath
        /// only after init has already built and reset the tabs.
        /// </summary>
        public static string PreviewFolderPath
        {
            get { return MessageClass.str_AppFilePreviewPath; }
            set
            {
                MessageClass.str_AppFilePreviewPath = value;
            }
        }

        public static string AppDestinationPath
        {
            get { return MessageClass.str_AppDestinationPath; }
            set
            {
                MessageClass.str_AppDestinationPath = value;
            }
        }

        /// <summary>
        /// Assigning swaps presenters: the old one loses this control's OnRequestItem handler
        /// before the field is replaced, and the new one then gains it.
        /// </summary>
        internal SysPreviewTabControlPresenter ObjTabControlPresenter
        {
            get
            {
                return m_objTabControlPresenter;
            }
            set
            {
                // Unsubscribing first stops the old presenter from calling back into this control
                // after it has been replaced.
                if (m_objTabControlPresenter != null)
                {
                    RegisterEvents_Presenter(false);
                    m_objTabControlPresenter = null;
                }

                m_objTabControlPresenter = value;
                // With a null value this call does nothing, because RegisterEvents_Presenter
                // checks the property for null.
                RegisterEvents_Presenter(true);
            }
        }

        /// <summary>
        /// Plain flag with no side effects; the processing handlers keep it in step with the
        /// enabled state of m_tabControl.
        /// </summary>
        public bool IsBusy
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
        /// Write-only pass-through to the normal mail view, ignored while that view does not exist.
        /// </summary>
        public bool Visiblity_MailHeaderBCC
        {
            set
            {
                if (m_normalMailView != null)
                {
                    this.m_normalMailView.Visiblity_MailHeaderBCC = value;
                }
            }
        }

        #region TABS
        //Normal Mail View Tab Info
        [System.ComponentModel.Category("NormalMailView")]
        [System.ComponentModel.Description("Select true if you want to show the Normal Mail View")]
        public bool ShowNormalMailView
        {
            // Visibility comes from the registry flag, not from whether the page is currently in
            // m_tabControl; before initTabPages has run the answer is true.
            get
            {
                // m_normalMailView.Name works as the registry key because initTabPages keys each
                // entry by its view's Name.
                return GetTabVisiblity(m_normalMailView.Name);
            }
            // Setting false clears the visible flag and takes an already shown page out of
            // m_tabControl.
            set
            {
                SetTabVisiblity(m_normalMailView.Name, value);
            }
        }

        //Normal Mail View Tab Info
        [PropertyTab("TabPagesInfo")]
        [System.ComponentModel.Category("NormalMailView")]
        [System.ComponentModel.Description("Display can be changed from resource file")]
        public string NormalMailView_DisplayName
        {
            // Read-only; the caption comes from resources, here the key
            // "TABPAGE_M_NORMALMAILVIEW", and is empty when the view is not registered.
            get
            {
                return GetTabDisplayName(m_normalMailView.Name);
            }
        }

        //Hex View Tab Info
        [PropertyTab("TabPagesInfo")]
        [System.ComponentModel.Category("HexView")]
        [System.ComponentModel.Description("Select true if you want to show the Hex Mail View")]
        public bool ShowHexView
        {
            // Same pattern as ShowNormalMailView, keyed by m_hexView.Name.
            get
            {
                return GetTabVisiblity(m_hexView.Name);
            }
            set
            {
                SetTabVisiblity(m_hexView.Name, value);
            }
        }

        //Hex View Tab Info
        [PropertyTab("TabPagesInfo")]
        [System.ComponentModel.Category("HexView")]
        [System.ComponentModel.Description("Display can be changed from resource file")]
        public string HexView_DisplayName
        {
            // Resolves "TABPAGE_M_HEXVIEW" from resources through GetTabDisplayName.
            get
            {
                return GetTabDisplayName(m_hexView.Name);
            }
        }

        //Mail Properties Tab Info
        [System.ComponentModel.Category("MailPropertiesView")]
        [System.ComponentModel.Description("Select true if you want to show the Properties View")]
        public bool ShowMailPropertiesView
        {
            // Same pattern, keyed by m_mailPropertiesView.Name.
            get
            {
                return GetTabVisiblity(m_mailPropertiesView.Name);
            }
            set
            {
                SetTabVisiblity(m_mailPropertiesView.Name, value);
            }
        }

        //Mail Properties Tab Info
        [System.ComponentModel.Category("MailPropertiesView")]
        [System.ComponentModel.Description("Display can be changed from resource file")]
        public string MailPropertiesView_DisplayName
        {
            // Resolves "TABPAGE_M_MAILPROPERTIESVIEW" from resources.
            get
            {
                return GetTabDisplayName(m_mailPropertiesView.Name);
            }
        }

        //Comments View Tab Info
        [System.ComponentModel.Category("CommentsView")]
        [System.ComponentModel.Description("Select true if you want to show the Properties View")]
        public bool ShowCommentsView
        {
            // Same pattern, keyed by m_commentsView.Name.
            get
            {
                return GetTabVisiblity(m_commentsView.Name);
            }
            set
            {
                SetTabVisiblity(m_commentsView.Name, value);
            }
        }

        //Comments View Tab Info
        [System.ComponentModel.Category("CommentsView")]
        [System.ComponentModel.Description("Display can be changed from resource file")]
        public string CommentsView_DisplayName
        {
            // Resolves "TABPAGE_M_COMMENTSVIEW" from resources.
            get
            {
                return GetTabDisplayName(m_commentsView.Name);
            }
        }

        #endregion TABS

        #endregion PUBLIC_PROPERTIES
        
        #region PRIVATE_PROPERTIES
        #endregion PRIVATE_PROPERTIES

        #region CONSTRUCTORS

        /// <summary>
        /// default constructor
        /// </summary>
        public SysPreviewTabControl()
        {
            // A failure inside init is logged here rather than thrown, so the control can be
            // constructed with some views left unwired.
            try
            {
                init();
            }
            catch (Exception exc)
            {
                MainUserControl.LogError(CLASS_NAME, "Constructor", exc);
            }
        }

        public SysPreviewTabControl(string p_AppDestinationPath, string p_PreviewFolderPath)
        {
            try
            {
                init();
                // The paths are written after init, so anything init triggers still sees the
                // earlier shared values of these two settings.
                AppDestinationPath = p_AppDestinationPath;
                PreviewFolderPath = p_PreviewFolderPath;
                
            }
            catch (Exception exc)
            {
                MainUserControl.LogError(CLASS_NAME, "Constructor", exc);
            }
        }

        /// <summary>
        /// Tears down the pages currently in m_tabControl: each registered view is unhooked and
        /// disposed, then the pages, the presenter link, the last selected view, the shared home
        /// image and the registry are released.
        /// </summary>
        protected void DisposeTabs()
        {

            try
            {
                // Re-enters itself on the UI thread and returns, so the body runs only on the
                // thread that owns the control.
                if (InvokeRequired)
                {
                    Invoke(new delegate_UIChanges(DisposeTabs));
                    return;
                }

                if (m_tabControl.TabPages == null)
                {
                    return;
                }

                // Only pages still present in m_tabControl are visited; views whose tabs are
                // hidden are not unhooked or disposed by this loop.
                foreach (TabPage tabPage in m_tabControl.TabPages)
                {
                    TabPageInfo p_tabPageInfo = null;
                    try
                    {
                        p_tabPageInfo = m_objTabPagesInfo.GetInfo(tabPage.Name);
                        if (p_tabPageInfo != null)
                        {
                            // A failure for one page is logged as info and the loop moves on, so
                            // one bad view does not stop the rest from being released.
                            this.UnregisterEvents_ViewUserControl(p_tabPageInfo.m_tabPageContents);
                            p_tabPageInfo.DisposeContents();
                        }
                    }
                    catch (Exception exc)
                    {
                        MainUserControl.LogInfo(CLASS_NAME, "DisposeTabs", exc.Message);
                    }
                    finally
                    {
                        p_tabPageInfo = null;
                    }
                }

                if (!m_tabControl.IsDisposed)
                    m_tabControl.TabPages.Clear();

                // The presenter is told to drop its item, and the field is cleared directly, so
                // the property setter does not run here.
                if (m_objTabControlPresenter != null)
                {
                    m_objTabControlPresenter.ObjectToView = null;
                    m_objTabControlPresenter = null;
                }

                // dispose the control
                if (m_previouslySelectedTab != null)
                {
                    // This view can be one the loop above has already disposed if its page was
                    // still showing.
                    m_previouslySelectedTab.Dispose();
                }

                if (Image_HomePage != null)
                {
                    Image_HomePage = null;
                }

                // From here on, registry lookups such as GetTabVisiblity and SetTabVisiblity take
                // their no-registry paths.
                if (m_objTabPagesInfo != null)
                {
                    m_objTabPagesInfo.Dispose();
                    m_objTabPagesInfo = null;
                }
            }
            catch (Exception exc)
            {
                MainUserControl.LogError(CLASS_NAME, "DisposeTabs", exc);
            }

        }

        /// <summary>
        /// Walks the control tree depth first: controls with children are recursed into, only
        /// controls without children are disposed, and an exception ends the walk silently.
        /// </summary>
        protected void DisposeAll(Control.ControlCollection ctrls)
        {
            try
            {
                if (ctrls != null)
                {
                    foreach (Control control in ctrls)
                    {
                        if (control.Controls != null && control.Controls.Count > 0)
                        {
                            this.DisposeAll(control.Controls);
                        }
                        else
                        {
                            control.Dispose();
                        }
                    }
                }
            }
            catch (Exception )
            {
            }
        }

        #endregion CONSTRUCTORS

        #region EVENTS
        /// <summary>
        /// Event for class to be initialised
        /// </summary>
        private void init()
        {
            // Builds the designer controls, attaches presenters, registers the pages and resets
            // every view; initTabPages reads the pages InitializeComponent creates, so the order
            // of these steps matters.
            try
            {
                // Uses the runtime type name so log entries from derived controls carry their own
                // class name.
                CLASS_NAME = this.GetType().Name;
                // Configures log4net from the application configuration each time a control is
                // initialised.
                log4net.Config.XmlConfigurator.Configure();
                InitializeComponent();
                this.Dock = System.Windows.Forms.DockStyle.Fill;

                // The presenter is assigned through ObjTabControlPresenter, so the property
                // setter's RegisterEvents_Presenter call hooks up its events.
                ObjTabControlPresenter = new SysPreviewTabControlPresenter();
                // Only the properties and hex views are given presenters in this method.
                m_mailPropertiesView.ObjViewPresenter = new MailPropertyViewPresenter();
                m_hexView.ObjViewPresenter = new MailHexViewPresenter();

                // Must run before ResetTabPages, which iterates the registry this call creates.
                initTabPages();
                ResetTabPages();
            }
            catch (Exception exc)
            {
                MainUserControl.LogError(CLASS_NAME, "init", exc);
            }
        }

        private void SysPreviewTabControl_Load(object sender, EventArgs e)
        {
           
        }

        /// <summary>
        /// Registration of events between Presenter and controls in user control.
        /// </summary>
        /// <param name="p_register">Indicates if events to be registered or remove.</param>
        protected virtual void RegisterEvents_Presenter(bool p_register)
        {
            try
            {
                if (ObjTabControlPresenter != null)
                {
                    if (p_register)
                    {
                        // Only OnRequestItem is bridged; the presenter's item requests reach the
                        // host through the same handler that the views use.
                        ObjTabControlPresenter.OnRequestItem += new SysPreviewTabControlPresenter.RequestItem(this.SysPreviewTabControl_OnRequestItem);
                    }
                    else
                    {
                        // Removing with a new delegate instance works because delegates compare
                        // equal by target and method.
                        ObjTabControlPresenter.OnRequestItem -= new SysPreviewTabControlPresenter.RequestItem(this.SysPreviewTabControl_OnRequestItem);
                    }
                }
            }
            catch (Exception exc)
            {
                MainUserControl.LogError(CLASS_NAME, "RegisterEvents_Presenter", exc);
            }
        }

        /// <summary>
        /// Undoes every subscription RegisterEvents_ViewUserControl makes; there is no try block,
        /// so a null control surfaces to the caller, which in DisposeTabs logs it per page.
        /// </summary>
        protected void UnregisterEvents_ViewUserControl(
            ViewUserControl p_control)
        {
            p_control.OnGetHighlightedHtmlBody -= new ViewUserControl.GetHighlightedHtmlBody(View_OnGetHighlightedHtmlBody);
            p_control.OnGetHighlightTokens -= new ViewUserControl.delegate_OnGetHighlightTokens(this.View_OnGetHighlightTokens);
            p_control.OnFileCreated -= new ViewUserControl.FileCreated(this.ObjTabControlPresenter_OnFileCreated);
            p_control.OnShowProcessing -= new ViewUserControl.ShowProcessing(this.View_OnShowProcessing);
            p_control.OnHideProcessing -= new ViewUserControl.HideProcessing(this.View_OnHideProcessing);
            p_control.OnRequestItem -= new ViewUserControl.RequestItem(this.SysPreviewTabControl_OnRequestItem);
            p_control.OnRequestTagDescription -= new ViewUserControl.RequestTagDescription(this.SysPreviewTabControl_OnRequestTagDescription);

            // The two lower-case events are removed as well, matching the full set that
            // registration adds.
            p_control.onNonHtmlBodyFound -= new ViewUserControl.NonHtmlBodyFound(p_control_NonHtmlBodyFound);
            p_control.onGetHighlightingTokesForField -= new ViewUserControl.GetHighlightingTokesForField(p_control_onGetHighlightingTokesForField);
        }

        /// <summary>
        /// Registration of events between UserControl and controls in user control.
        /// </summary>
        /// <param name="p_control">Control whose events are registered.</param> 
        protected virtual void RegisterEvents_ViewUserControl(
            ViewUserControl p_control)
        {
            // Each handler is removed before it is added, so calling this twice for the same view
            // still leaves one subscription per event.
            try
            {
                p_control.OnGetHighlightedHtmlBody -= new ViewUserControl.GetHighlightedHtmlBody(View_OnGetHighlightedHtmlBody);
                p_control.OnGetHighlightTokens -= new ViewUserControl.delegate_OnGetHighlightTokens(this.View_OnGetHighlightTokens);
                p_control.OnFileCreated -= new ViewUserControl.FileCreated(this.ObjTabControlPresenter_OnFileCreated);
                p_control.OnShowProcessing -= new ViewUserControl.ShowProcessing(this.View_OnShowProcessing);
                p_control.OnHideProcessing -= new ViewUserControl.HideProcessing(this.View_OnHideProcessing);
                p_control.OnRequestItem -= new ViewUserControl.RequestItem(this.SysPreviewTabControl_OnRequestItem);
                p_control.OnRequestTagDescription -= new ViewUserControl.RequestTagDescription(this.SysPreviewTabControl_OnRequestTagDescription);

                p_control.onNonHtmlBodyFound -= new ViewUserControl.NonHtmlBodyFound(p_control_NonHtmlBodyFound);
                p_control.onGetHighlightingTokesForField -= new ViewUserControl.GetHighlightingTokesForField(p_control_onGetHighlightingTokesForField);

                // The view's requests now land in this control's forwarding methods, which pass
                // them to the host or to the presenter.
                p_control.OnGetHighlightedHtmlBody += new ViewUserControl.GetHighlightedHtmlBody(View_OnGetHighlightedHtmlBody);
                p_control.OnGetHighlightTokens += new ViewUserControl.delegate_OnGetHighlightTokens(this.View_OnGetHighlightTokens);
                p_control.OnFileCreated += new ViewUserControl.FileCreated(this.ObjTabControlPresenter_OnFileCreated);
                p_control.OnShowProcessing += new ViewUserControl.ShowProcessing(this.View_OnShowProcessing);
                p_control.OnHideProcessing += new ViewUserControl.HideProcessing(this.View_OnHideProcessing);
                p_control.OnRequestItem += new ViewUserControl.RequestItem(this.SysPreviewTabControl_OnRequestItem);
                p_control.OnRequestTagDescription += new ViewUserControl.RequestTagDescription(this.SysPreviewTabControl_OnRequestTagDescription);


                p_control.onNonHtmlBodyFound += new ViewUserControl.NonHtmlBodyFound(p_control_NonHtmlBodyFound);
                p_control.onGetHighlightingTokesForField += new ViewUserControl.GetHighlightingTokesForField(p_control_onGetHighlightingTokesForField);

            }
            catch (Exception exc)
            {
                MainUserControl.LogError(CLASS_NAME, "RegisterEvents_ViewUserControl", exc);
            }
            finally
            {
                p_control = null;
            }
        }

        /// <summary>
        /// Returns the host's tokens for a field, or null when no handler is attached; exceptions
        /// from the host are not caught here.
        /// </summary>
        private HighlightTokens[] p_control_onGetHighlightingTokesForField(string FieldName, string FieldValue)
        {
            if (onGetHighlightingTokesForField != null)
            {
                return onGetHighlightingTokesForField(FieldName, FieldValue);
            }
            return null;
        }

        /// <summary>
        /// Passes the body straight to the host's onNonHtmlBodyFound when one is attached.
        /// </summary>
        private void p_control_NonHtmlBodyFound(string Body)
        {
            if (onNonHtmlBodyFound != null)
            {
                onNonHtmlBodyFound(Body);
            }
        }

        /// <summary>
        /// Registration of events between UserControl and controls in user control.
        /// </summary>
        /// <param name="p_control">Comments view whose events are registered.</param> 
        protected virtual void RegisterEvents_CommentsView(
            CommentsView p_control)
        {
            // Remove-then-add keeps exactly one handler per comments event even if registration
            // repeats.
            try
            {
                p_control.OnGetComments -= new CommentsView.GetComments(this.CommentsView_OnGetComments);
                p_control.OnSubmitComments -= new CommentsView.SubmitComments(this.CommentsView_OnSubmitComments);

                p_control.OnGetComments += new CommentsView.GetComments(this.CommentsView_OnGetComments);
                p_control.OnSubmitComments += new CommentsView.SubmitComments(this.CommentsView_OnSubmitComments);

            }
            catch (Exception exc)
            {
                MainUserControl.LogError(CLASS_NAME, "RegisterEvents_CommentsView", exc);
            }
            finally
            {
                p_control = null;
            }
        }

        protected virtual void RegisterEvents_HopView(
            EmailHopView p_control)
        {
            // Same remove-then-add pattern, applied to the hop view's IP lookups.
            try
            {
                p_control.OnGetIPDetails -= new EmailHopView.GetIPDetails(this.EmailHopView_OnGetIPDetails);
                p_control.OnGetIPDetails += new EmailHopView.GetIPDetails(this.EmailHopView_OnGetIPDetails);
            }
            catch (Exception exc)
            {
                MainUserControl.LogError(CLASS_NAME, "RegisterEvents_CommentsView", exc);
            }
            finally
            {
                p_control = null;
            }
        }

        protected virtual void RegisterEvents_MailImportanceView(
         MailImportanceView p_control)
        {
            // Same remove-then-add pattern, applied to importance data requests.
            try
            {
                p_control.GetMailImportanceDTEvent -= new MailImportanceView.GetMailImportanceDTDelegate(p_control_GetMailImportanceDTEvent);
                p_control.GetMailImportanceDTEvent += new MailImportanceView.GetMailImportanceDTDelegate(p_control_GetMailImportanceDTEvent);
            }
            catch (Exception exc)
            {
                MainUserControl.LogError(CLASS_NAME, "RegisterEvents_MailImportanceView", exc);
            }
            finally
            {
                p_control = null;
            }
        }

        /// <summary>
        /// A host exception is logged and turned into a null result, the same answer as when nobody
        /// subscribes.
        /// </summary>
        private DataTable p_control_GetMailImportanceDTEvent(object p_MailID)
        {
            try
            {
                if (onGetMailImportanceDT != null)
                {
                    return onGetMailImportanceDT(p_MailID);
                }
            }
            catch (Exception exc)
            {
                MainUserControl.LogError(CLASS_NAME, "p_control_GetMailImportanceDTEvent", exc);
            }
            return null;
        }

        /// <summary>
        /// Event to refresh view when file is generated.
        /// </summary>
        /// <param name="p_filePath">Specifies path of the file generated.</param>
        protected void ObjTabControlPresenter_OnFileCreated(string p_filePath)
        {
            // Views report generated files here and the presenter handles the refresh; with no
            // presenter the report is dropped.
            try
            {
                if (this.ObjTabControlPresenter != null)
                {
                    this.ObjTabControlPresenter.OnFileCreated(p_filePath);
                }
            }
            catch (Exception exc)
            {
                MainUserControl.LogError(CLASS_NAME, "ObjTabControlPresenter_OnFileCreated", exc);
            }
            finally
            {
                p_filePath = null;
            }
        }

        /// <summary>
        /// Event to update when panel background to be repainted.
        /// </summary>
        /// <param name="pe">Instance of paint event.</param>
        protected override void OnPaint(PaintEventArgs pe)
        {
            base.OnPaint(pe);
        }

        /// <summary>
        /// Event to set view when tab changed.
        /// </summary>
        /// <param name="sender">Tab tab control</param>
        /// <param name="e">Instance of SelectedIndexChanged event.</param>
        protected void m_tabControl_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Handles selection changes raised by the tab control; ClearAllTabs detaches this
            // handler while it empties the pages.
            string p_methodName = "m_tabControl_SelectedIndexChanged";
            ViewUserControl p_ViewUserControl = null;
            try
            {
                // A page with no child controls is ignored.
                if (m_tabControl.SelectedTab != null && m_tabControl.SelectedTab.Controls.Count > 0)
                {
                    // The view is taken to be the page's first child; if that is not a
                    // ViewUserControl the cast gives null, and OnTabChanged logs the resulting
                    // exception.
                    p_ViewUserControl = m_tabControl.SelectedTab.Controls[0] as ViewUserControl;

                    this.OnTabChanged(p_ViewUserControl);
                }
            }
            catch (Exception exc)
            {
                MainUserControl.LogError(CLASS_NAME, p_methodName, exc);
            }
            finally 
            {
                p_ViewUserControl = null;
            }

        }

        /// <summary>
        /// Loads a view at most once per item: the presenter fills it, the no-preview image is set,
        /// and the view is marked loaded only if the presenter currently knows an item type.
        /// </summary>
        public void OnTabChanged(ViewUserControl p_ViewUserControl) 
        {
            string p_methodName = "OnTabChanged";

            try
            {
                // set observer object to new view object, if new view is being loaded
                if (!p_ViewUserControl.IsViewAlreadyLoaded)
                {
                    this.ObjTabControlPresenter.OnTabSelected(p_ViewUserControl);
                    p_ViewUserControl.SetNoPreviewImage();
                    // For example, with no item set m_objectToViewType stays null, so the flag
                    // stays false and the next selection of this tab calls OnTabSelected again.
                    if (null != this.ObjTabControlPresenter.m_objectToViewType)
                    {
                        p_ViewUserControl.IsViewAlreadyLoaded = true;
                    }
                }

                //previously selected tab 
                this.m_previouslySelectedTab = p_ViewUserControl;
            }
            catch (Exception exc)
            {
                MainUserControl.LogError(CLASS_NAME, p_methodName, exc);
            }
            finally
            {
                p_ViewUserControl = null;
            }
        }

        protected TORTEZA.SysMessagingItems.Mail testingMethod_createMailObject()
        {
            TORTEZA.SysMessagingItems.Mail objMyEMail = new TORTEZA.SysMessagingItems.Mail();
            Chilkat.Email objMail = null;
            objMail = new Chilkat.Email();
            objMail.LoadEml(@"C:\Temp\09810a2b-f95d-425e-a362-4764d075b680_2685.eml");

            objMyEMail.Subject = objMail.Subject;

            objMyEMail.Body = objMail.Body;

            objMyEMail.ReceivedDateTime = objMail.EmailDate;

            objMyEMail.m_strEMLFilePath = "tempFile.eml";

            TORTEZA.SysMessagingItems.Attachment objAttach = new Attachment();
            if (objMail.NumAttachments > 0)
            {
                objMyEMail.Attachments = new System.Collections.ArrayList();
                
                objAttach.FileName = objMail.GetAttachmentFilename(0);
                objAttach.DisplayName = objMail.GetAttachmentFilename(0);
                objAttach.AsArray = objMail.GetAttachmentData(0);
                objAttach.FileSize = objMail.GetAttachmentSize(0);
                objAttach.Extension = Path.GetExtension(objMail.GetAttachmentFilename(0));
                
                objMyEMail.Attachments.Add(objAttach);
                
            }

            return objMyEMail;
        }

        protected object testingMethod_createAttachmentObject()
        {
            Object p_objAttachment;
            FileInfo fileInfo = null;
            fileInfo = new FileInfo(@"C:\Users\sampleuser\Desktop\1 - Copy (2).pdf");
            byte[] buff = System.IO.File.ReadAllBytes(@"C:\Users\sampleuser\Desktop\1 - Copy (2).pdf");

            p_objAttachment = new TORTEZA.SysMessagingItems.Attachment()
            {
                AsArray = buff,
                FileName = fileInfo.FullName,
                Extension = fileInfo.Extension,
                IsEmbeded = false,
                Attachment_ID = new AttachmentID("", "", "", "", "")
            };

            return p_objAttachment;
        }

        /// <summary>
        /// external call to set the object to view to be viewed
        /// </summary>
        /// <param name="p_objObjectToView">Object to be viewed.</param>
        public void SetObjectToView(object p_objObjectToView)
        {
            // Hands the item to the presenter and then reloads the tab that should show it; a
            // presenter refusal or a null item ends processing instead.
            string p_methodName = "SetObjectToView";
            try
            {
                if (ObjTabControlPresenter != null)
                {
                    // A false result means the presenter did not take the item, so only the
                    // processing indicator is hidden.
                    if (ObjTabControlPresenter.SetObjectToView(p_objObjectToView) == false)
                    {
                        View_OnHideProcessing();
                        return;
                    }

                    // A null item is first passed to the presenter, then every view is reset to
                    // its empty state.
                    if (p_objObjectToView == null)
                    {
                        ResetTabPages();
                        View_OnHideProcessing();
                        return;
                    }

                    // Before any tab has been shown, the first page's first child is used; with no
                    // pages present the indexer throws and the error is only logged.
                    if (m_previouslySelectedTab == null)
                    {
                        ViewUserControl p_ViewUserControl = null;
                        try
                        {
                            p_ViewUserControl = m_tabControl.TabPages[0].Controls[0] as ViewUserControl;

                            //previously selected tab 
                            this.m_previouslySelectedTab = p_ViewUserControl;

                            // Loaded flags are cleared first so that OnTabChanged really reloads
                            // the view for the new item instead of skipping it.
                            this.ResetAlreadyLoadedProperties();
                            this.OnTabChanged(p_ViewUserControl);

                        }
                        catch (Exception exc)
                        {
                            MainUserControl.LogError(CLASS_NAME, p_methodName, exc);
                        }
                    }
                    else
                    {
                        // Otherwise the tab shown last is reloaded, keeping the user on the same
                        // view across items.
                        this.ResetAlreadyLoadedProperties();
                        this.OnTabChanged(this.m_previouslySelectedTab);
                    }

                }
            }
            catch (Exception exc)
            {
                MainUserControl.LogError(CLASS_NAME, p_methodName, exc);
            }
            finally
            {
                p_objObjectToView = null;
            }
        }

        /// <summary>
        /// Clear all tabs TabPages.
        /// </summary>
        protected void ClearAllTabs()
        {
            // Empties m_tabControl and marks each page that was in it hidden in the registry; the
            // views themselves stay registered and are not disposed.
            try
            {
                if (InvokeRequired)
                {
                    Invoke(new delegate_UIChanges(ClearAllTabs));
                    return;
                }

                // Detached so that removing pages does not run OnTabChanged for each selection
                // change during the clear.
                m_tabControl.SelectedIndexChanged -= new EventHandler(m_tabControl_SelectedIndexChanged);


                if (m_tabControl.TabPages == null)
                {
                    return;
                }

                // Only pages currently shown have their flags cleared; entries already hidden keep
                // false.
                foreach (TabPage tabPage in m_tabControl.TabPages)
                {
                    TabPageInfo p_tabPageInfo = null;
                    try
                    {
                        p_tabPageInfo = m_objTabPagesInfo.GetInfo(tabPage.Name);
                        if (p_tabPageInfo != null)
                        {
                            p_tabPageInfo.IsVisible = false;
                        }
                    }
                    catch (Exception exc)
                    {
                        MainUserControl.LogInfo(CLASS_NAME, "ClearAllTabs", exc.Message);
                    }
                    finally
                    {
                        p_tabPageInfo = null;
                    }
                }

                if (m_tabControl.InvokeRequired == true)
                {
                    m_tabControl.Invoke(new delegate_UIChanges(ClearAllTabs));
                }
                else
                {
                    m_tabControl.TabPages.Clear();
                   
                    // Re-attached after the clear so that later user selections load views again.
                    m_tabControl.SelectedIndexChanged += new EventHandler(m_tabControl_SelectedIndexChanged);
                }
            }
            catch (Exception exc)
            {
                MainUserControl.LogError(CLASS_NAME, "ClearAllTabs", exc);
            }
        }

        /// <summary>
        /// Showing a tab adds its page back to the end of the strip, unless a page with that key is
        /// already there. Hiding a tab clears the flag and removes its page from the strip. Names
        /// that are not in the map are ignored.
        /// </summary>
        protected void SetTabVisiblity(string p_tabName, bool p_visible)
        {
            string p_methodName = "SetTabVisiblity";

            TabPageInfo p_tabPageInfo = null;
            string strDisplayText = null;
            try
            {
                // Marshals onto the UI thread with the same arguments before any page is touched.
                if (InvokeRequired)
                {
                    Invoke(new delegate_SetTabVisiblity(SetTabVisiblity), new object[] { p_tabName, p_visible });
                    return;
                }

                // Before initTabPages or after DisposeTabs there is no registry, so the call does
                // nothing.
                if (m_objTabPagesInfo == null)
                {
                    return;
                }

                p_tabPageInfo = m_objTabPagesInfo.GetInfo(p_tabName);
                if (p_tabPageInfo != null)
                {
                    if (p_visible)
                    {
                        p_tabPageInfo.IsVisible = true;
                        // ContainsKey prevents a second copy of the page, and a page already
                        // showing keeps its position.
                        if (!m_tabControl.TabPages.ContainsKey(p_tabPageInfo.TabPageKey))
                        {
                            // Four resource keys get fixed English captions: when DisplayName
                            // comes back as "TABPAGE_TASKVIEW1", for example, the tab reads
                            // "Tasks"; any other value is used as the caption directly.
                            if (p_tabPageInfo.DisplayName.Equals("TABPAGE_ATTACHMENTVIEW1"))
                                strDisplayText = "Attachments";
                            else if (p_tabPageInfo.DisplayName.Equals("TABPAGE_JOURNALVIEW1"))
                                strDisplayText = "Journals";
                            else if (p_tabPageInfo.DisplayName.Equals("TABPAGE_TASKVIEW1"))
                                strDisplayText = "Tasks";
                            else if (p_tabPageInfo.DisplayName.Equals("TABPAGE_NORMALCONTACTVIEW1"))
                                strDisplayText = "Contacts";
                            else
                                strDisplayText = p_tabPageInfo.DisplayName;

                            // The new page is named with the registry key, so later ContainsKey,
                            // RemoveByKey and name lookups find it.
                            m_tabControl.TabPages.Add(p_tabPageInfo.TabPageKey, strDisplayText);
                            // Adding the registered view instance to the new page moves it there,
                            // so a view keeps its state while its tab is hidden and shown again.
                            m_tabControl.TabPages[p_tabPageInfo.TabPageKey].Controls.Add(p_tabPageInfo.TabPageContents);

                            // When this is the only page in the strip, its view is put into the
                            // no-preview state straight away.
                            if (m_tabControl.TabPages.Count == 1)
                            {
                                p_tabPageInfo.TabPageContents.SetNoPreviewImage();
                            }
                        }

                    }
                    else
                    {
                        if (p_tabPageInfo.IsVisible)
                        {
                            p_tabPageInfo.IsVisible = false;
                        }
                        if (m_tabControl.TabPages.ContainsKey(p_tabPageInfo.TabPageKey))
                        {
                            m_tabControl.TabPages.RemoveByKey(p_tabPageInfo.TabPageKey);
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                MainUserControl.LogError(CLASS_NAME, p_methodName, exc);
            }
            finally
            {
                p_tabPageInfo = null;
                p_methodName = null;
            }
        }

        protected bool GetTabVisiblity(string p_tabName)
        {
            // With no registry every tab reports visible; an unknown name reports false through
            // VisibleState.
            if (m_objTabPagesInfo == null)
            {
                return true;
            }

            return m_objTabPagesInfo.VisibleState(p_tabName);
        }

        private void ChangeTabIndex(string p_tabName, int p_index)
        {
            try
            {
            }
            finally
            {
            }
        }

        /// <summary>
        /// Returns the position initTabPages assigned, or -1 when the name is unknown or there is
        /// no registry.
        /// </summary>
        private int GetTabIndex(string p_tabName)
        {
            TabPageInfo p_pageInfo = null;
            try
            {
                if (this.m_objTabPagesInfo != null)
                {
                    p_pageInfo = this.m_objTabPagesInfo.GetInfo(p_tabName);
                    if (p_pageInfo != null)
                    {
                        return p_pageInfo.TabIndex;
                    }
                }
            }
            finally
            {
                p_pageInfo = null;
            }

            return -1;
        }

        /// <summary>
        /// Gives an empty string when there is no registry or the name is unknown.
        /// </summary>
        protected string GetTabDisplayName(string p_tabName)
        {
            TabPageInfo p_pageInfo = null;
            try
            {
                if (this.m_objTabPagesInfo != null)
                {
                    p_pageInfo = this.m_objTabPagesInfo.GetInfo(p_tabName);
                    if (p_pageInfo != null)
                    {
                        return p_pageInfo.DisplayName;
                    }
                }
            }
            finally
            {
                p_pageInfo = null;
            }

            return String.Empty;
        }

        public void SelectCommentsView()
        {
            try
            {
                // The lookup relies on initTabPages having renamed the comments page to
                // m_commentsView.Name.
                m_tabControl.SelectedTab = m_tabControl.TabPages[m_commentsView.Name];
            }
            catch (Exception exc)
            {
                MainUserControl.LogError(CLASS_NAME, "SelectCommentsView", exc);
            }
        }


        #endregion EVENTS

        #region INIT

        /// <summary>
        /// Builds the registry from the designer pages: each page whose first child is a
        /// ViewUserControl gets an entry, a background color, a name and caption from that entry, a
        /// sequential index and its event hooks, and its view is then reset.
        /// </summary>
        protected void initTabPages()
        {
            try
            {
                if (m_tabControl.TabPages == null)
                {
                    return;
                }


                TabControl.TabPageCollection p_pages = m_tabControl.TabPages;

                // A fresh registry replaces any earlier one, so calling this again forgets
                // previous entries and their visibility flags.
                m_objTabPagesInfo = new TabPagesInformation();

                int p_tabIndex = 0;
                foreach (TabPage tabPage in p_pages)
                {
                    ViewUserControl p_userControl = null;
                    TabPageInfo p_tabPageInfo = null;
                    try
                    {
                        // Pages without a view as first child are skipped and get no index, so
                        // indices count only registered pages.
                        if (0 < tabPage.Controls.Count && tabPage.Controls[0] is ViewUserControl)
                        {
                            p_userControl = tabPage.Controls[0] as ViewUserControl;
                            p_tabPageInfo = m_objTabPagesInfo.AddTabPageInfo(p_userControl);
                            tabPage.BackColor = MessageClass.m_tabPageBackColor;
                            // Renaming the page to the view's Name, so that "tabPageHexView"
                            // becomes "m_hexView", makes page names and registry keys the same
                            // string.
                            tabPage.Name = p_tabPageInfo.TabPageKey;
                            tabPage.Text = p_tabPageInfo.DisplayName;
                            // In designer order the four pages get 0 for normal mail, 1 for hex, 2
                            // for mail properties and 3 for comments.
                            p_tabPageInfo.TabIndex = p_tabIndex++;


                            // These type-specific hooks come on top of the common ones below, and
                            // at most one of the three branches applies to a view.
                            if (p_tabPageInfo.TabPageContents is CommentsView)
                            {
                                this.RegisterEvents_CommentsView(p_tabPageInfo.TabPageContents as CommentsView);
                            }
                            else if (p_tabPageInfo.TabPageContents is MailImportanceView)
                            {
                                this.RegisterEvents_MailImportanceView(p_tabPageInfo.TabPageContents as MailImportanceView);
                            }
                            else if (p_tabPageInfo.TabPageContents is EmailHopView)
                            {
                                this.RegisterEvents_HopView(p_tabPageInfo.TabPageContents as EmailHopView);
                            }

                            

                            // Every registered view, including those given extra hooks above, gets
                            // the shared request, highlighting and processing handlers.
                            this.RegisterEvents_ViewUserControl(
                                p_tabPageInfo.TabPageContents);

                            p_tabPageInfo.TabPageContents.ResetControl();
                        }
                    }
                    catch (Exception exc)
                    {
                        MainUserControl.LogError(CLASS_NAME, "initTabPages, foreach loop: m_tabControl.TabPages", exc);
                    }
                    finally
                    {
                        p_userControl = null;
                        p_tabPageInfo = null;
                    }
                }
            }
            catch (Exception exc)
            {
                MainUserControl.LogError(CLASS_NAME, "initTabPages", exc);
            }
            finally
            {
            }
        }

        /// <summary>
        /// Returns each registered view, shown or hidden, to its empty state on the UI thread; a
        /// failing view is logged and the rest are still reset.
        /// </summary>
        private void ResetTabPages()
        {
            string p_methodName = "ResetTabPages";
            try
            {
                if (InvokeRequired)
                {
                    Invoke(new delegate_UIChanges(ResetTabPages));
                    return;
                }

                // Iterates the registry rather than the tab strip, so hidden views are reset too.
                foreach (TabPageInfo p_tabPageInfo in this.m_objTabPagesInfo.TabPageInformationDictionary.Values)
                {
                    try
                    {
                        p_tabPageInfo.TabPageContents.ResetControl();
                    }
                    catch (Exception exc)
                    {
                        MainUserControl.LogError(CLASS_NAME, p_methodName, exc);
                    }
                }
            }
            catch (Exception exc)
            {
                MainUserControl.LogError(CLASS_NAME, p_methodName, exc);
            }
        }

        /// <summary>
        /// Clears every view's loaded flag so the next OnTabChanged for each view asks the
        /// presenter to load it again; unlike its neighbours this runs on the caller's thread.
        /// </summary>
        private void ResetAlreadyLoadedProperties()
        {
            string p_methodName = "ResetAlreadyLoadedProperties";
            try
            {

                foreach (TabPageInfo p_tabPageInfo in this.m_objTabPagesInfo.TabPageInformationDictionary.Values)
                {
                    try
                    {
                        p_tabPageInfo.TabPageContents.IsViewAlreadyLoaded = false;
                    }
                    catch (Exception exc)
                    {
                        MainUserControl.LogError(CLASS_NAME, p_methodName, exc);
                    }
                }
            }
            catch (Exception exc)
            {
                MainUserControl.LogError(CLASS_NAME, p_methodName, exc);
            }
        }

        /// <summary>
        /// Nested holder with one flag per view type: fifteen default to shown, while
        /// ImportanceView, CalendarView, GPSLocationView, JournalView and TaskView default to
        /// hidden.
        /// </summary>
        public class TabsVisibilityDetails
        {
            public Boolean NormalMailView = true;
            public Boolean HexView = true;
            public Boolean MailPropertiesView = true;
            public Boolean CommentsView = true;

            public Boolean ContactView = true;
            public Boolean AttachmentPropertiesView = true;

            public Boolean MIMEView = true;
            public Boolean HTMLView = true;
            public Boolean RTFView = true;

            public Boolean EmailHopView = true;

            public Boolean AttachmentView = true;
            public Boolean MessageHeaderView = true;

            public Boolean ContactPropertyView = true;
            public Boolean HierarchicalView = true;
            public Boolean CalendarPropertiesView = true;
            public Boolean ImportanceView = false;

            public Boolean CalendarView = false;
            public Boolean GPSLocationView = false;
            public Boolean JournalView = false;
            public Boolean TaskView = false;
        }

        /// <summary>
        /// Derived controls may override this; the Enabled change is always applied on the UI
        /// thread.
        /// </summary>
        protected virtual void EnableTabControl(bool p_enable)
        {
            try
            {
                if (InvokeRequired)
                {
                    Invoke(new delegate_EnableTabControl(
                            EnableTabControl), new object[] { p_enable });
                    return;
                }

                m_tabControl.Enabled = p_enable;
            }
            catch (Exception exc)
            {
                MainUserControl.LogError(CLASS_NAME, "EnableTabControl", exc);
            }
        }
        #endregion INIT

        #region TAB_PAGE_INFORMATION

        /// <summary>
        /// Event to generate Html body when highlighting is done.
        /// </summary>
        /// <param name="p_HtmlBody">Html body to be highlighted.</param>
        /// <returns>HTML body after highlighting is done.</returns>
        protected string View_OnGetHighlightedHtmlBody(
            string p_HtmlBody)
        {
            // Three outcomes: with a handler the host's result is returned; with none the input
            // comes back unchanged; if the handler throws, strBody is still "" and an empty body
            // is returned.
            string strBody = "";

            try
            {
                if (this.OnGetHighlightedHtmlBody != null)
                {
                    return this.OnGetHighlightedHtmlBody(p_HtmlBody);
                }
                else
                {
                    strBody = p_HtmlBody;
                }
            }
            catch (Exception exc)
            {
                MainUserControl.LogError(CLASS_NAME, "View_OnGetHighlightedHtmlBody", exc);
            }
            finally
            {
                p_HtmlBody = null;
            }

            return strBody;
        }

        protected void View_NonHtmlBodyFound(string Body)
        {
            if (onNonHtmlBodyFound != null)
            {
                onNonHtmlBodyFound(Body);
            }
        }

        /// <summary>
        /// Event to provide instance of highlighting token.
        /// </summary>
        /// <returns>Instance of highlighting token.</returns>
        protected Dictionary<string, HighlightTokens[]> View_OnGetHighlightTokens()
        {
            try
            {
                // Gives null when no handler is attached or when the handler throws, which is then
                // logged.
                if (OnGetHighlightTokens != null)
                {
                    return OnGetHighlightTokens();
                }
            }
            catch (Exception exc)
            {
                MainUserControl.LogError(CLASS_NAME, "OnGetHighlightTokens", exc);
            }

            return null;
        }

        /// <summary>
        /// Registry mapping each view's Name to its TabPageInfo; the dictionary is created on the
        /// first add, so lookups made before that throw internally, are logged and return null or
        /// false.
        /// </summary>
        private class TabPagesInformation : IDisposable
        {
            private string CLASS_NAME = "TabPagesInformation";

            public TabPagesInformation()
            {
            }

            #region PROPERTIES
            private Dictionary<string, TabPageInfo> m_tabPageInformationDictionary;
            public Dictionary<string, TabPageInfo> TabPageInformationDictionary
            {
                get
                {
                    return m_tabPageInformationDictionary;
                }
            }
            #endregion PROPERTIES

            #region PUBLIC_METHODS

            /// <summary>
            /// New entries start visible.
            /// </summary>
            internal TabPageInfo AddTabPageInfo(
                ViewUserControl p_viewUserControl)
            {
                return AddTabPageInfo(
                    p_viewUserControl, true);
            }

            /// <summary>
            /// A failure while building the entry is logged and null is returned, and initTabPages
            /// then fails on that page and logs it.
            /// </summary>
            internal TabPageInfo AddTabPageInfo(
                ViewUserControl p_viewUserControl, bool p_isVisible)
            {
                TabPageInfo p_tabPageInfo = null;

                try
                {
                    p_tabPageInfo = new TabPageInfo(
                        p_viewUserControl, p_isVisible);

                    AddTabPageInfo(p_tabPageInfo);
                }
                catch (Exception exc)
                {
                    MainUserControl.LogError(CLASS_NAME, "AddTabPageInfo", exc);
                }

                return p_tabPageInfo;
            }

            internal void AddTabPageInfo(TabPageInfo p_tabPageInfo)
            {
                try
                {
                    if (m_tabPageInformationDictionary == null)
                    {
                        m_tabPageInformationDictionary = new Dictionary<string, TabPageInfo>();
                    }

                    // A second view with the same Name replaces the first entry, so the one added
                    // last wins.
                    if (m_tabPageInformationDictionary.ContainsKey(p_tabPageInfo.TabPageKey))
                    {
                        m_tabPageInformationDictionary.Remove(p_tabPageInfo.TabPageKey);
                    }

                    m_tabPageInformationDictionary.Add(
                        p_tabPageInfo.TabPageKey, p_tabPageInfo);
                }
                catch (Exception exc)
                {
                    MainUserControl.LogError(CLASS_NAME, "AddTabPageInfo", exc);
                }
                finally
                {
                    p_tabPageInfo = null;
                }
            }

            internal TabPageInfo GetInfo(string p_tabPageKey)
            {
                try
                {
                    // An unknown key gives null; a missing dictionary is caught, logged and also
                    // gives null.
                    if (m_tabPageInformationDictionary.ContainsKey(p_tabPageKey))
                    {
                        return m_tabPageInformationDictionary[p_tabPageKey];
                    }
                }
                catch (Exception exc)
                {
                    MainUserControl.LogError(CLASS_NAME, "GetInfo", exc);
                }

                return null;
            }

            /// <summary>
            /// An unknown key or a missing dictionary gives false, which GetTabVisiblity passes on.
            /// </summary>
            internal bool VisibleState(string p_tabPageKey)
            {
                try
                {
                    if (m_tabPageInformationDictionary.ContainsKey(p_tabPageKey))
                    {
                        return m_tabPageInformationDictionary[p_tabPageKey].IsVisible;
                    }
                }
                catch (Exception exc)
                {
                    MainUserControl.LogError(CLASS_NAME, "VisibleState", exc);
                }

                return false;
            }

            /// <summary>
            /// Only forgets the entries; disposing the views is done per entry by DisposeTabs
            /// through DisposeContents.
            /// </summary>
            public void Dispose()
            {
                if (m_tabPageInformationDictionary != null)
                {
                    m_tabPageInformationDictionary.Clear();
                }
                if (this.TabPageInformationDictionary != null)
                {
                    this.TabPageInformationDictionary.Clear();
                }
            }

            #endregion PUBLIC_METHODS
        }

        /// <summary>
        /// Record for one registered view: its key, visibility flag, assigned index and the view
        /// itself.
        /// </summary>
        private class TabPageInfo
        {
            private string CLASS_NAME = "TabPageInfo";

            public TabPageInfo(
                ViewUserControl p_viewUserControl, bool p_isVisible)
            {
                try
                {
                    // With a null view the entry keeps an empty key, no contents and the default
                    // visible flag.
                    if (p_viewUserControl != null)
                    {
                        this.TabPageContents = p_viewUserControl;
                        // Setting the key through the property also resolves a display name from
                        // resources.
                        this.TabPageKey = p_viewUserControl.Name;
                        this.IsVisible = p_isVisible;
                    }
                }
                catch (Exception exc)
                {
                    MainUserControl.LogError(CLASS_NAME, "Constructor", exc);
                }
                finally
                {
                    p_viewUserControl = null;
                }
            }

            #region MODELS

            #region PRIVATE_FIELDS

            private int m_tabIndex;
            internal ViewUserControl m_tabPageContents;

            private bool m_isVisible = true;
            private string m_tabPageKey = string.Empty;
            private string m_displayName = string.Empty;

            #endregion PRIVATE_FIELDS

            #region PUBLIC_PROPERTIES

            public int TabIndex
            {
                get { return m_tabIndex; }
                set { m_tabIndex = value; }
            }

            public string DisplayName
            {
                get
                {
                    // Resolved from resources on every read as "TABPAGE_" plus the upper-cased
                    // key, so captions follow the current language; "m_commentsView" looks up
                    // "TABPAGE_M_COMMENTSVIEW".
                    return ResourceFetcher.GetStringValue("TABPAGE_" + this.TabPageKey.ToUpper());
                }
            }

            public ViewUserControl TabPageContents
            {
                get { return m_tabPageContents; }
                set { m_tabPageContents = value; }
            }

            #endregion PUBLIC_PROPERTIES

            #region INTERNAL_PROPERTIES

            internal bool IsVisible
            {
                get { return m_isVisible; }
                set { m_isVisible = value; }
            }

            internal string TabPageKey
            {
                get { return m_tabPageKey; }
                set
                {
                    m_tabPageKey = value;
                    // The key is upper-cased before the lookup, so keys that differ only in case
                    // resolve to the same resource.
                    m_displayName = ResourceFetcher.GetStringValue("TABPAGE_" + m_tabPageKey.ToUpper());
                }
            }
            #endregion INTERNAL_PROPERTIES

            #endregion MODELS

            /// <summary>
            /// Disposes the view and drops the reference even if disposal throws, so a second call
            /// does nothing.
            /// </summary>
            public void DisposeContents()
            {
                try
                {
                    if (m_tabPageContents != null)
                    {
                        m_tabPageContents.Dispose();
                    }
                }
                catch (Exception exc)
                {
                    MainUserControl.LogError(CLASS_NAME, "Constructor", exc);
                }
                finally
                {
                    m_tabPageContents = null;
                }
            }

        }

        #endregion TAB_PAGE_INFORMATION

        #region DELEGATE
        /// <summary>
        /// Event informing to show processing form.
        /// </summary>
        protected void View_OnShowProcessing()
        {
            // Marks the control busy, tells the host which item type is being processed and locks
            // the tab strip; all of this is skipped when the host has no OnShowProcessing handler.
            try
            {
                if (this.OnShowProcessing != null)
                {
                    IsBusy = true;
                    // The host is told only when an item type is known, but the tabs are disabled
                    // either way.
                    if ((this.ObjTabControlPresenter != null) && (null != this.ObjTabControlPresenter.m_objectToViewType))
                    {
                        this.OnShowProcessing(this.ObjTabControlPresenter.m_objectToViewType.Name);
                    }

                    this.EnableTabControl(false);
                }
            }
            catch (Exception exc)
            {
                MainUserControl.LogError(CLASS_NAME, "View_OnShowProcessing", exc);
            }
        }

        /// <summary>
        /// Event informing to hide processing form.
        /// </summary>
        protected void View_OnHideProcessing()
        {
            // Mirrors View_OnShowProcessing; SetObjectToView and OnLanguageChanged call it so the
            // strip is unlocked on their early exits too.
            try
            {
                if (this.OnHideProcessing != null)
                {
                    IsBusy = false;
                    if ((this.ObjTabControlPresenter != null) && (null != this.ObjTabControlPresenter.m_objectToViewType))
                    {
                        this.OnHideProcessing(this.ObjTabControlPresenter.m_objectToViewType.Name);
                    }

                    this.EnableTabControl(true);
                }
            }
            catch (Exception exc)
            {
                MainUserControl.LogError(CLASS_NAME, "View_OnHideProcessing", exc);
            }
        }

        /// <summary>
        /// Returns the host's comments, or null when there is no handler or the handler throws.
        /// </summary>
        protected virtual string CommentsView_OnGetComments()
        {
            try
            {
                if (this.OnGetComments != null)
                {
                    return this.OnGetComments();
                }
            }
            catch (Exception exc)
            {
                MainUserControl.LogError(CLASS_NAME, "CommentsView_OnGetComments", exc);
            }

            return null;
        }

        /// <summary>
        /// Hands submitted text to the host; a missing handler makes this a no-op.
        /// </summary>
        protected virtual void CommentsView_OnSubmitComments(string p_commentText)
        {
            try
            {
                if (this.OnSubmitComments != null)
                {
                    this.OnSubmitComments(p_commentText);
                }
            }
            catch (Exception exc)
            {
                MainUserControl.LogError(CLASS_NAME, "CommentsView_OnSubmitComments", exc);
            }
            finally
            {
                p_commentText = null;
            }
        }

        /// <summary>
        /// Stays null unless a handler is attached and returns normally.
        /// </summary>
        protected virtual IPDetails EmailHopView_OnGetIPDetails(string p_IP)
        {
            IPDetails objIPDetails = null;

            try
            {
                if (this.OnGetIPDetails != null)
                {
                    objIPDetails = this.OnGetIPDetails(p_IP);
                }
            }
            catch (Exception exc)
            {
                MainUserControl.LogError(CLASS_NAME, " EmailHopView_OnGetIPDetails ", exc);
            }

            return objIPDetails;
        }

        /// <summary>
        /// Calls item found.
        /// </summary>
        /// <param name="p_ItemId">Unique identifier of an item.</param>
        /// <returns>Item found.</returns>
        protected object SysPreviewTabControl_OnRequestItem(object p_ItemId)
        {
            // Shared by the presenter and all registered views, so both get the same host answer
            // or null.
            try
            {
                if (OnRequestItem != null)
                {
                    return OnRequestItem(p_ItemId);
                }
            }
            catch (Exception exc)
            {
                MainUserControl.LogError(CLASS_NAME, "SysPreviewTabControl_OnRequestItem", exc);
            }
            finally
            {
                p_ItemId = null;
            }
            return null;
        }

        protected Dictionary<string, string> SysPreviewTabControl_OnRequestTagDescription(string TagName, object p_ItemId)
        {
            try
            {
                // Gives null without a handler or when the handler throws.
                if (OnRequestTagDescription != null)
                {
                    return OnRequestTagDescription(TagName, p_ItemId);
                }
            }
            catch (Exception exc)
            {
                MainUserControl.LogError(CLASS_NAME, "SysPreviewTabControl_OnRequestTagDescription", exc);
            }
            finally
            {
                p_ItemId = null;
            }
            return null;
        }

        /// <summary>
        /// Method is to set language when its changed.
        /// </summary>
        /// <param name="p_language">Language to be set</param>
        public void OnLanguageChanged(string p_language)
        {
            // Switches the resource language and refreshes each page currently in the strip,
            // showing the processing indicator for the duration and hiding it in the finally block
            // even on the early return.
            try
            {
                if (this.InvokeRequired)
                {
                    this.Invoke(
                        new delegate_LanguageChanged(OnLanguageChanged),
                        new object[] { p_language });

                    return;
                }

                try
                {
                    View_OnShowProcessing();

                    // The language is changed before the loop so that each DisplayName read below
                    // resolves in the new language.
                    ResourceMapper.SelectedLanguage = p_language;

                    if (m_tabControl.TabPages == null)
                    {
                        return;
                    }

                    // Hidden pages are not visited; they pick up the new caption when
                    // SetTabVisiblity re-adds them and reads DisplayName again.
                    foreach (TabPage tabPage in m_tabControl.TabPages)
                    {
                        ViewUserControl p_userControl = null;
                        TabPageInfo p_tabPageInfo = null;
                        try
                        {
                            if (0 < tabPage.Controls.Count && tabPage.Controls[0] is ViewUserControl)
                            {
                                p_userControl = tabPage.Controls[0] as ViewUserControl;
                                p_tabPageInfo = this.m_objTabPagesInfo.GetInfo(p_userControl.Name);
                                if (p_tabPageInfo != null)
                                {
                                    // A properties view is rebuilt only if it was already loaded:
                                    // clearing its flag makes OnTabChanged ask the presenter to
                                    // fill it again, and a view never loaded waits for its next
                                    // selection.
                                    if (p_userControl is PropertiesView)
                                    {
                                        if (p_userControl.IsViewAlreadyLoaded)
                                        {
                                            p_userControl.IsViewAlreadyLoaded = false;
                                            OnTabChanged(p_userControl);
                                        }
                                    }
                                    else
                                    {
                                        // Every other registered view refreshes its own text.
                                        p_tabPageInfo.TabPageContents.OnLanguageChanged();
                                    }

                                    tabPage.Text = p_tabPageInfo.DisplayName;
                                }
                            }
                        }
                        catch (Exception exc)
                        {
                            MainUserControl.LogError(CLASS_NAME, "OnLanguageChanged, foreach loop: m_tabControl.TabPages", exc);
                        }
                        finally
                        {
                            p_userControl = null;
                            p_tabPageInfo = null;
                        }
                    }


                }
                catch (Exception exc)
                {
                    MainUserControl.LogError(CLASS_NAME, "OnLanguageChanged", exc);
                }
                finally
                {
                    View_OnHideProcessing();
                }


            }
            catch (Exception exc)
            {
                MainUserControl.LogError(CLASS_NAME, "OnLanguageChanged", exc);
            }
        }

        /// <summary>
        /// Delegate to enable/disable the tab control
        /// </summary>
        /// <param name="p_enable">True to enable and false to disable.</param>
        internal delegate void delegate_EnableTabControl(bool p_enable);
        /// <summary>
        /// Refreshes the tab pages and the tab control.
        /// </summary>
        public void RefreshControl()
        {
            // Repaints every page and then the strip, on the UI thread.
            if (this.InvokeRequired)
            {
                this.Invoke(
                    new delegate_UIChanges(RefreshControl));

                return;
            }

            if (m_tabControl.TabPages != null)
            {
                foreach (TabPage tabPage in m_tabControl.TabPages)
                {
                    tabPage.Refresh();
                }
                
                m_tabControl.Refresh();
            }
        }
        /// <summary>
        /// Delegate to perform task after the control is shown.
        /// </summary>
        internal delegate void delegate_UIChanges();

        /// <summary>
        /// Delegate to perform action after loading view finished.
        /// </summary>
        /// <param name="p_viewDetails">Details to be loaded.</param>
        /// <returns>True if the view is loaded properly otherwise false.</returns>
        internal delegate bool delegate_LoadView(object p_viewDetails);
        /// <summary>
        /// Used by SetTabVisiblity and, below, by OnLanguageChanged to re-invoke themselves with
        /// their arguments on the UI thread.
        /// </summary>
        internal delegate void delegate_SetTabVisiblity(string p_tabName, bool p_visible);
        internal delegate void delegate_LanguageChanged(string p_language);

        #endregion DELEGATE

        /// <summary>
        /// components is disposed only on the disposing path, but DisposeTabs runs on both paths;
        /// its exceptions are logged so base disposal still happens.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            try
            {
                this.DisposeTabs();

            }
            catch (Exception exc)
            {
                MainUserControl.LogError(CLASS_NAME, " Dispose", exc);
            }
            base.Dispose(disposing);
        }

        #region Tab_Control_VS_AUTOGENERATED_CODE

        private System.ComponentModel.IContainer components;


        /// <summary>
        /// Creates the four views on pages in the order normal mail, hex, mail properties and
        /// comments, which becomes their tab order; the page names and captions set here are
        /// replaced by initTabPages, and SelectedIndexChanged is hooked here.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_tabControl = new FlatTabControl();
            
            this.tabPageNormalMailView = new System.Windows.Forms.TabPage();
            this.m_normalMailView = new NormalMailView();

            this.tabPageHexView = new System.Windows.Forms.TabPage();
            this.m_hexView = new HexView();

            this.tabPageMailPropertiesView = new System.Windows.Forms.TabPage();
            this.m_mailPropertiesView = new PropertiesView();

            this.tabPageCommentsView = new System.Windows.Forms.TabPage();
            this.m_commentsView = new CommentsView();

            this.m_tabControl.SuspendLayout();
            this.tabPageNormalMailView.SuspendLayout();
            this.tabPageHexView.SuspendLayout();
            this.tabPageMailPropertiesView.SuspendLayout();
            this.tabPageCommentsView.SuspendLayout();
            this.SuspendLayout();
          
            this.m_tabControl.Controls.Add(this.tabPageNormalMailView);
            this.m_tabControl.Controls.Add(this.tabPageHexView);
            this.m_tabControl.Controls.Add(this.tabPageMailPropertiesView);
            this.m_tabControl.Controls.Add(this.tabPageCommentsView);

            this.m_tabControl.Dock = DockStyle.Fill;
            this.m_tabControl.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.m_tabControl.ItemSize = new Size(70, 30);
            this.m_tabControl.Location = new Point(0, 0);
            this.m_tabControl.Margin = new Padding(0);
            this.m_tabControl.myBackColor = System.Drawing.SystemColors.Control;
            this.m_tabControl.Name = "m_tabControl";
            this.m_tabControl.Padding = new Point(0, 0);
            this.m_tabControl.SelectedIndex = 0;
            this.m_tabControl.ShowToolTips = true;
            this.m_tabControl.Size = new Size(532, 328);
            this.m_tabControl.TabIndex = 0;
            this.m_tabControl.TabPagesStyle = TabPageStyle.Flat;
            this.m_tabControl.SelectedIndexChanged += new EventHandler(m_tabControl_SelectedIndexChanged);



            // tabPageNormalMailView
            this.tabPageNormalMailView.BackColor = System.Drawing.Color.Transparent;
            this.tabPageNormalMailView.Controls.Add(this.m_normalMailView);
            this.tabPageNormalMailView.Location = new System.Drawing.Point(4, 34);
            this.tabPageNormalMailView.Margin = new System.Windows.Forms.Padding(0);
            this.tabPageNormalMailView.Name = "tabPageNormalMailView";
            this.tabPageNormalMailView.Size = new System.Drawing.Size(524, 290);
            this.tabPageNormalMailView.TabIndex = 0;
            this.tabPageNormalMailView.Text = "NormalMailView";
            this.tabPageNormalMailView.ToolTipText = "NormalMailView";
            this.tabPageNormalMailView.UseVisualStyleBackColor = true;

            this.m_normalMailView.BackColor = System.Drawing.Color.FromArgb(190, 218, 255);
            this.m_normalMailView.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.m_normalMailView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_normalMailView.IsDisplayed = false;
            this.m_normalMailView.IsViewAlreadyLoaded = false;
            this.m_normalMailView.Location = new System.Drawing.Point(0, 0);
            this.m_normalMailView.Margin = new System.Windows.Forms.Padding(0);
            this.m_normalMailView.Name = "m_normalMailView";
            this.m_normalMailView.Size = new System.Drawing.Size(524, 290);
            this.m_normalMailView.TabIndex = 0;
            this.m_normalMailView.ViewContainer = null;
            this.m_normalMailView.ViewParent = null;

            // tabPageHexView
            this.tabPageHexView.BackColor = System.Drawing.Color.Transparent;
            this.tabPageHexView.Controls.Add(this.m_hexView);
            this.tabPageHexView.Location = new System.Drawing.Point(4, 34);
            this.tabPageHexView.Margin = new System.Windows.Forms.Padding(0);
            this.tabPageHexView.Name = "tabPageHexView";
            this.tabPageHexView.Size = new System.Drawing.Size(192, 62);
            this.tabPageHexView.TabIndex = 2;
            this.tabPageHexView.Text = "HexView";
            this.tabPageHexView.ToolTipText = "HexView";
            this.tabPageHexView.UseVisualStyleBackColor = true;

            this.m_hexView.BackColor = System.Drawing.Color.FromArgb(190, 218, 255);
            this.m_hexView.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.m_hexView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_hexView.IsDisplayed = false;
            this.m_hexView.IsViewAlreadyLoaded = false;
            this.m_hexView.Location = new System.Drawing.Point(0, 0);
            this.m_hexView.Margin = new System.Windows.Forms.Padding(0);
            this.m_hexView.Name = "m_hexView";
            this.m_hexView.Size = new System.Drawing.Size(192, 62);
            this.m_hexView.TabIndex = 0;
            this.m_hexView.ViewContainer = null;
            this.m_hexView.ViewParent = null;

            //tabPageMailPropertiesView
            this.tabPageMailPropertiesView.BackColor = System.Drawing.Color.Transparent;
            this.tabPageMailPropertiesView.Controls.Add(this.m_mailPropertiesView);
            this.tabPageMailPropertiesView.Location = new System.Drawing.Point(4, 34);
            this.tabPageMailPropertiesView.Margin = new System.Windows.Forms.Padding(0);
            this.tabPageMailPropertiesView.Name = "tabPageMailPropertiesView";
            this.tabPageMailPropertiesView.Size = new System.Drawing.Size(192, 62);
            this.tabPageMailPropertiesView.TabIndex = 1;
            this.tabPageMailPropertiesView.Text = "MailPropertiesView";
            this.tabPageMailPropertiesView.ToolTipText = "MailPropertiesView";
            this.tabPageMailPropertiesView.UseVisualStyleBackColor = true;

            this.m_mailPropertiesView.BackColor = System.Drawing.Color.FromArgb(190, 218, 255);
            this.m_mailPropertiesView.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.m_mailPropertiesView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_mailPropertiesView.IsDisplayed = false;
            this.m_mailPropertiesView.IsViewAlreadyLoaded = false;
            this.m_mailPropertiesView.Location = new System.Drawing.Point(0, 0);
            this.m_mailPropertiesView.Margin = new System.Windows.Forms.Padding(0);
            this.m_mailPropertiesView.Name = "m_mailPropertiesView";
            this.m_mailPropertiesView.Size = new System.Drawing.Size(192, 62);
            this.m_mailPropertiesView.TabIndex = 0;
            this.m_mailPropertiesView.ViewContainer = null;
            this.m_mailPropertiesView.ViewParent = null;
           
            // tabPageCommentsView
            this.tabPageCommentsView.BackColor = System.Drawing.Color.Transparent;
            this.tabPageCommentsView.Controls.Add(this.m_commentsView);
            this.tabPageCommentsView.Location = new Point(4, 34);
            this.tabPageCommentsView.Margin = new System.Windows.Forms.Padding(0);
            this.tabPageCommentsView.Name = "tabPageCommentsView";
            this.tabPageCommentsView.Size = new Size(524, 290);
            this.tabPageCommentsView.TabIndex = 3;
            this.tabPageCommentsView.Text = "tabPageCommentsView";
            this.tabPageCommentsView.ToolTipText = "tabPageCommentsView";
            this.tabPageCommentsView.UseVisualStyleBackColor = true;

            this.m_commentsView.BackColor = System.Drawing.Color.FromArgb(190, 218, 255);
            this.m_commentsView.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.m_commentsView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_commentsView.IsDisplayed = false;
            this.m_commentsView.IsViewAlreadyLoaded = false;
            this.m_commentsView.Location = new Point(0, 0);
            this.m_commentsView.Margin = new System.Windows.Forms.Padding(0);
            this.m_commentsView.Name = "m_commentsView";
            this.m_commentsView.Size = new Size(524, 290);
            this.m_commentsView.TabIndex = 0;
            this.m_commentsView.ViewContainer = null;
            this.m_commentsView.ViewParent = null;

            // SysPreviewTabControl
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.m_tabControl);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "SysPreviewTabControl";
            this.Size = new Size(532, 328);
            this.Load += new EventHandler(SysPreviewTabControl_Load);

            this.m_tabControl.ResumeLayout(false);
            this.tabPageNormalMailView.ResumeLayout(false);
            this.tabPageHexView.ResumeLayout(false);
            this.tabPageMailPropertiesView.ResumeLayout(false);
            this.tabPageCommentsView.ResumeLayout(false);
            this.ResumeLayout(false);
            
        }

        #endregion Tab_Control_VS_AUTOGENERATED_CODE

    }

   
}
