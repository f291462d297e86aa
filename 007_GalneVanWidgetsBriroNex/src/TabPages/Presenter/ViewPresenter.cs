using System;
using System.Linq;
using System.Collections.Generic;
using System.IO;
using System.ComponentModel;
using System.Windows.Forms;
using GalneVan.Widgets.BriroNex;
using TORTEZA.SysMessagingItems;

namespace GalneVan.Widgets.BriroNex.TabPages.Presenter
{
    /// <summary>
    /// Base class for the view types
    /// It contains basic methods for rendering and accessing content
    /// Item could be mail or properties
    /// </summary>
    internal abstract class ViewPresenter
    {
        #region Class declarations

        /// <summary>
        /// BgWorker worker to load view
        /// </summary>
        protected BackgroundWorker m_bgworkerLoadView = null;

        #region Delegates

        /// <summary>
        /// File created event delegate
        /// </summary>
        /// <param name="p_filePath">Created file path</param>
        internal delegate void FileCreated(string p_filePath);

        /// <summary>
        /// Delegate to request item
        /// [item could be mail or attachment]
        /// </summary>
        /// <param name="p_itemID">Unique identifier of the item</param>
        /// <returns>Requested item</returns>
        public delegate object RequestItem(object p_itemID);


        /// <summary>
        /// Delegate to Get tag description
        /// [item could be mail or attachment]
        /// </summary>
        /// <param name="TagName">Tag Name</param>
        /// <param name="p_itemID">Unique identifier</param>
        /// <returns> Requested Description</returns>
        public delegate Dictionary<string, string> RequestGetTagDescription(string TagName, object p_itemID);

        /// <summary>
        /// Delegate to Load view
        /// </summary>
        /// <param name="p_viewDetails">View details to be used</param>
        /// <returns>Returns true if the Load view is successfull else false</returns>
        internal delegate bool LoadViewDetails(object p_viewDetails);

        /// <summary>
        /// Delegate to request highlighting of the content
        /// </summary>
        /// <param name="p_HtmlBody">Html conten to highlight</param>
        /// <returns>Returns the 
        /// Actual filed name, this case for the body
        /// </returns>
        public delegate string GetHighlightedHtmlBody(string p_HtmlBody);

        /// <summary>
        /// Event delegate to invoked when a non html body is found.
        /// </summary>
        /// <param name="p_body"></param>
        public delegate void NonHtmlBodyFound(string p_body);

        /// <summary>
        /// Delegate to request highlighting tokens
        /// </summary>
        /// <param name="FieldName">Field name to get the tokens</param>
        /// <param name="FieldValue">FieldValue to be High lighted</param>
        /// <returns>Returns field hghlighting tokens</returns>
        public delegate SelriVel.UI.MailPreview.HighlightTokens[] GetHighlightingTokesForField(string FieldName, string FieldValue);

        /// <summary>
        /// Returns tokens keyed by field name, where the "" key holds tokens shared by all fields.
        /// </summary>
        public delegate Dictionary<string, SelriVel.UI.MailPreview.HighlightTokens[]> delegate_OnGetHighlightTokens();

        #endregion

        #region Events

        /// <summary>
        /// Event to handle highlightTokens
        /// </summary>
        public event delegate_OnGetHighlightTokens OnGetHighlightTokens;

        /// <summary>
        /// Event to handle Html body highlighting
        /// </summary>
        public event GetHighlightedHtmlBody OnGetHighlightedHtmlBody;

        /// <summary>
        /// Event to intimate about item creation
        /// The file could be attachments
        /// </summary>
        internal event FileCreated OnFileCreated;

        /// <summary>
        /// Event to intimate about the non html body is first choice 
        /// </summary>
        public event NonHtmlBodyFound OnNonHtmlBodyFound;

        /// <summary>
        /// Event to get item
        /// </summary>
        public event RequestItem OnRequestItem;

        /// <summary>
        /// Event to get tag description
        /// </summary>
        public event RequestGetTagDescription OnRequestGetTagDescription;

        /// <summary>
        /// Event to Load view details
        /// </summary>
        internal event LoadViewDetails OnLoadViewDetails;

        /// <summary>
        /// Event to request for tokens for Highlighting data
        /// </summary>
        public event GetHighlightingTokesForField onGetHighlightingTokesForField;

        #endregion

        #endregion

        /// <summary>
        /// Overwritten with the concrete type's name in the constructor, so every log line from a
        /// derived presenter carries that name.
        /// </summary>
        string CLASS_NAME = "ViewPresenter";
        public ViewPresenter()
        {
            try
            {
                CLASS_NAME = this.GetType().Name;
                // The worker is set up but never started here; its handlers are called directly on
                // the caller's thread.
                m_bgworkerLoadView = new BackgroundWorker();
                // Registered once per instance. Registering again would run each handler twice
                // when the worker fires.
                RegisterBgWorkerEvents(true);
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "Constructor", ex);
            }
        }

        #region Virtual methods

        /// <summary>
        /// To raice event about Html body choices
        /// </summary>
        /// <param name="p_body">body to be processed</param>
        protected virtual void m_NonHtmlBodyFound(string p_body)
        {
            //Validate and invoke
            if (OnNonHtmlBodyFound != null)
            {
                // The event is read twice without a local copy, so a handler removed between the
                // check and the call can cause a NullReferenceException.
                OnNonHtmlBodyFound(p_body);
            }
        }

        //
        // Summary:
        //     Virtual method to invoke Html body highlighting
        //
        // Parameters:
        //   p_HtmlBody:
        //     Html conten to highlight
        //
        // Returns:
        //     Returns the Actual filed name, this case for the body
        protected virtual string m_GetHighlightedHtmlBody(string p_HtmlBody)
        {
            // Empty when no handler is attached or the handler throws, so callers cannot tell
            // these cases apart from an empty highlight result.
            string highlightedContent = string.Empty;
            try
            {
                if (OnGetHighlightedHtmlBody != null)
                {
                    //Invoke
                    highlightedContent = OnGetHighlightedHtmlBody(p_HtmlBody);
                }
            }
            catch (Exception exc)
            {
                MainUserControl.LogError(CLASS_NAME, "m_GetHighlightedHtmlBody", exc);
            }
            finally
            {
                p_HtmlBody = null;
            }

            return highlightedContent;
        }

        /// <summary>
        /// To invoke OnLoadViewDetails event
        /// </summary>
        /// <returns>Returns view details</returns>
        protected virtual bool m_LoadViewDetails(object p_viewDetails)
        {
            try
            {
                //Validate and invoke
                if (OnLoadViewDetails != null)
                {
                    // With several handlers attached, only the last handler's return value is
                    // used.
                    return OnLoadViewDetails(p_viewDetails);
                }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "m_LoadViewDetails", ex);
            }
            finally
            {
                p_viewDetails = null;
            }
            //Return 
            return false;
        }

        /// <summary>
        /// To Get highlighting tokens 
        /// </summary>
        /// <param name="FieldName"></param>
        /// <param name="FieldValue"></param>
        /// <returns></returns>
        protected virtual SelriVel.UI.MailPreview.HighlightTokens[] m_onGetHighlightingTokesForField(string FieldName, string FieldValue)
        {
            // Unlike the other helpers, this has no try block, so an exception from the handler
            // reaches the caller.
            if(onGetHighlightingTokesForField !=null)
            {
                return onGetHighlightingTokesForField(FieldName,FieldValue);
            }

            // null means there are no tokens for this field.
            return null;
        }

        /// <summary>
        /// Virtual method to Get highlighting tokens collection object for all the fields.
        /// </summary>
        /// <returns></returns>
        protected virtual Dictionary<string, SelriVel.UI.MailPreview.HighlightTokens[]> m_OnGetHighlightTokens()
        {
            try
            {
                if(OnGetHighlightTokens !=null)
                {
                   // null here leads to GetToken returning an empty array.
                   return OnGetHighlightTokens();
                }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "m_OnGetHighlightTokens", ex);

            }
            return null;
        }

        /// <summary>
        /// To invoke OnFileCreated to inform about the file creation
        /// </summary>
        /// <param name="p_filePath">File which was crerated</param>
        protected virtual void m_FileCreated(string p_filePath)
        {
            try
            {
                //Validate and invoke
                if (OnFileCreated != null)
                {
                    OnFileCreated(p_filePath);
                }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "m_FileCreated", ex);
            }
            finally
            {
                p_filePath = null;
            }
        }

        /// <summary>
        /// Method to invoke the OnRequestItem event
        /// </summary>
        /// <param name="p_itemID">The item ID which was requested</param>
        /// <returns>Returns the requested object</returns>
        protected virtual object m_OnRequestItem(object p_itemID)
        {
            try
            {
                //Validate and invoke the event to request the item
                if (OnRequestItem != null)
                {
                    // Returns null both when no handler is attached and when the handler throws,
                    // so callers must check for null.
                    return OnRequestItem(p_itemID);
                }
            }
            catch (Exception exc)
            {
                MainUserControl.LogError(CLASS_NAME, "m_OnRequestItem", exc);
            }
            finally
            {
                p_itemID = null;
            }
            return null;
        }

        /// <summary>
        /// Method to invoke the OnRequestTagDescription event
        /// </summary>
        /// <param name="TagName">The TagName whose descrtipions are requested for</param>
        /// <param name="p_itemID"> The ObjectID of the mail [m_descriptionList]</param>
        /// <returns>Returns the TagDescription</returns>
        protected virtual Dictionary<string, string> m_OnRequestTagDescription(string TagName, object p_itemID)
        {
            try
            {
                //Validate and invoke the event to request the item
                if (OnRequestGetTagDescription != null)
                {
                    // Only TagName and p_itemID are forwarded; the handler decides the shape of
                    // the dictionary.
                    return OnRequestGetTagDescription(TagName, p_itemID);
                }
            }
            catch (Exception exc)
            {
                MainUserControl.LogError(CLASS_NAME, "m_OnRequestTagDescription", exc);
            }
            finally
            {
                p_itemID = null;
            }
            return null;
        }

        #endregion Virtual methods


        #region class methods

        /// <summary>
        /// Register Background worker events
        /// </summary>
        /// <param name="register">To register or unregister</param>
        private void RegisterBgWorkerEvents(bool register)
        {
            try
            {
                // Passing false removes the handlers; new delegates of the same method compare
                // equal, so -= detaches them.
                if (register)
                {
                    //Register
                    m_bgworkerLoadView.DoWork += new DoWorkEventHandler(m_bgworkerLoadView_DoWork);
                    m_bgworkerLoadView.RunWorkerCompleted +=
                        new RunWorkerCompletedEventHandler(m_bgworkerLoadView_RunWorkerCompleted);
                }
                else
                {
                    //Unregister
                    m_bgworkerLoadView.DoWork -= new DoWorkEventHandler(m_bgworkerLoadView_DoWork);
                    m_bgworkerLoadView.RunWorkerCompleted -=
                        new RunWorkerCompletedEventHandler(m_bgworkerLoadView_RunWorkerCompleted);
                }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "RegisterBgWorkerEvents", ex);
            }
        }

        /// <summary>
        /// Called when the user selects alternative tab
        /// </summary>
        public void GetViewDetails(object p_objectToView)
        {
            try
            {
                // Runs the work synchronously on the caller's thread, so InitViewDetails and the
                // load callback both finish before this returns.
                DoWorkEventArgs doWorkEventArguments = new DoWorkEventArgs(p_objectToView);
                //Load the corresponding view bu passing the mail object for the view to be rendered.
                m_bgworkerLoadView_DoWork(m_bgworkerLoadView, doWorkEventArguments);
            }
            catch (Exception exc)
            {
                // The log tag differs from the method name; searches of the logs must use
                // "OnTabSelected".
                MainUserControl.LogError(CLASS_NAME, "OnTabSelected", exc);
            }
        }


        /// <summary>
        /// Load view compleration
        /// </summary>
        private void m_bgworkerLoadView_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                // The direct call always passes Cancel as false, so in this class only the else
                // branch runs.
                if (e.Cancelled)
                {
                    // The view is told to clear before the error is logged, and Error may be null
                    // here.
                    m_LoadViewDetails(null);
                    MainUserControl.LogError(CLASS_NAME, "m_bgworkerLoadView_RunWorkerCompleted", e.Error);
                }
                else
                {
                    // The result may be null when InitViewDetails rejected or failed on the input.
                    m_LoadViewDetails(e.Result);
                }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "m_bgworkerLoadView_RunWorkerCompleted", ex);
            }
        }

        /// <summary>
        /// Load view
        /// </summary>
        private void m_bgworkerLoadView_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                //Do the delegate call to initlaize with the view details
                e.Result = InitViewDetails(e.Argument);
                // Builds the completion arguments by hand because the worker is never started with
                // RunWorkerAsync.
                RunWorkerCompletedEventArgs runWorkerCompletedEventArgs =
                        new RunWorkerCompletedEventArgs(e.Result, null, e.Cancel);
                // Completion runs inside this try block, so a failure while loading the view is
                // logged here as well.
                m_bgworkerLoadView_RunWorkerCompleted(m_bgworkerLoadView, runWorkerCompletedEventArgs);
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "m_bgworkerLoadView_DoWork", ex);
            }
        }

        /// <summary>
        /// Builds the view details for the object to view
        /// </summary>
        /// <param name="p_objectToView">Object to be viewed</param>
        internal abstract object InitViewDetails(object p_objectToView);

        /// <summary>
        /// To remove the invalid chars from the file names
        /// </summary>
        /// <param name="filename">Filename to process</param>
        /// <returns>Returns the processed filename</returns>
        private string RemoveInvalidCharsFromFileName(string filename)
        {
            // Throws on null input; the callers pass names already checked or defaulted.
            string sanitisedNameAndPath = filename;
            foreach (char c in Path.GetInvalidFileNameChars())
            {
                // Each invalid character becomes '_' rather than being removed, so the length
                // stays the same before truncation. For example, "a/b" becomes "a_b".
                sanitisedNameAndPath = sanitisedNameAndPath.Replace(c, '_');
            }
            //Check length
            if (sanitisedNameAndPath.Length > 250)
            {
                // Keeps the first 250 characters, and any extension appended afterwards comes on
                // top of that limit.
                sanitisedNameAndPath = sanitisedNameAndPath.Substring(0, 250);
            }
            return sanitisedNameAndPath;

        }

        /// <summary>
        /// Returns the text after the first "charset=", in any case, up to the next quote,
        /// semicolon or space, or "" when no value is found.
        /// </summary>
        protected string getCharSet(string p_strHtmlBody)
        {
            string charset = "";
            string csstr = "charset=";

            try
            {
                if (p_strHtmlBody != null)
                {
                    // Matches the first occurrence anywhere in the body, including in plain text
                    // outside meta tags.
                    int start = p_strHtmlBody.IndexOf(csstr, StringComparison.OrdinalIgnoreCase);
                    int end = -1;
                    int cslen = 0;

                    if (start != -1)
                    {
                        start += csstr.Length;
                        if (start < p_strHtmlBody.Length && p_strHtmlBody[start] == '"')
                        {
                            start++;
                        }
                        // Searching from start + 1 skips the first value character, so a quote
                        // placed right after "=" is not taken as the end.
                        end = p_strHtmlBody.IndexOf("\"", start + 1);
                        if (end == -1)
                        {
                            // The semicolon is tried only when there is no quote at all later in
                            // the body, not when it comes first. For example, in charset=utf-8;
                            // x="y", the value runs to the later quote.
                            end = p_strHtmlBody.IndexOf(";", start + 1);
                        }
                        if (end == -1)
                        {
                            end = p_strHtmlBody.IndexOf(" ", start + 1);
                        }
                        // With no terminator at all the value would be unbounded, so "" is
                        // returned instead.
                        if (end != -1 && end > start)
                        {
                            cslen = end - start;
                        }
                        if (cslen > 0)
                        {
                            charset = p_strHtmlBody.Substring(start, cslen);
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                MainUserControl.LogError(CLASS_NAME, "getCharSet", exc);
            }
            return charset;
        }

        #endregion class methods
    }
}
