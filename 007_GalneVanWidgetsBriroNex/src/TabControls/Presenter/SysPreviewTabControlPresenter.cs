/*
 * Holds the object shown across a set of preview tabs and decides when that object changes.
 * SetObjectToView asks the virtual CompareObjects whether the new object matches the current one.
 * On a change, it stores the new object and deletes every file recorded through OnFileCreated for
 * the old one. OnTabSelected hands the stored object to the selected tab's view, and subclasses
 * use GetItem to turn an item ID into an object through the OnRequestItem event. Errors are
 * caught, and most are logged through MainUserControl.LogError.
 */
using TORTEZA.SysMessagingItems;
using System;
using System.Collections;
using System.IO;

namespace GalneVan.Widgets.BriroNex.TabControls.Presenter
{
    public class SysPreviewTabControlPresenter
    {
        #region Member Variables

        /// <summary>
        /// Reset in the constructor to the runtime type name, so errors logged by these base
        /// methods name the subclass.
        /// </summary>
        private String CLASS_NAME = "SysPreviewTabControlPresenter";
        //Function item object for which the preview has to be shows
        private object m_objectToView;
        //Function item object type
        public Type m_objectToViewType;

        //List of previously created files
        private ArrayList m_previouslyCreatedFiles;
        #endregion
       

        #region Functions

        #region Properties
        /// <summary>
        /// Setting a non-null value also records its runtime type in m_objectToViewType. Setting
        /// null leaves that field at the last non-null type.
        /// </summary>
        internal object ObjectToView
        {
            get { return m_objectToView; }
            set
            {
                m_objectToView = value;
                if (m_objectToView != null)
                {
                    m_objectToViewType = m_objectToView.GetType();
                }
            }
        }
        #endregion

        #region Delegate And Event
        /// <summary>
        /// Subscribers map an item ID to the item it names. With several subscribers, GetItem
        /// receives the value returned by the last one invoked.
        /// </summary>
        public delegate Object RequestItem(Object p_itemID);
        public event RequestItem OnRequestItem;
        #endregion

        #region Constructor

        /// <summary>
        /// Every construction, including that of every subclass, calls
        /// MessageClass.AddSupportedExtension.
        /// </summary>
        public SysPreviewTabControlPresenter()
        {
            try
            {
                CLASS_NAME = this.GetType().Name;
                MessageClass.AddSupportedExtension();
            }
            catch(Exception exception)
            {
                MainUserControl.LogError(CLASS_NAME, "Constructor", exception);
            }
        }

        #endregion

        #region Member Functions

        /// <summary>
        /// Method to set the object to view for the tab control and its TAB pages.
        /// If there is any change in view object it returns true else returns false
        /// </summary>
        public Boolean SetObjectToView(object p_objObjectToView)
        {
            String l_strFunctionName = "SetObjectToView";
            Boolean l_blnResult = false;

            try
            {
                // With the base CompareObjects, any non-null new object counts as a change, so
                // each such call replaces the object and deletes the recorded files.
                if (!CompareObjects(ObjectToView, p_objObjectToView))
                {
                    ObjectToView = null;
                    ObjectToView = p_objObjectToView;
                    l_blnResult = true;
                }
            }
            catch (Exception exception)
            {
                MainUserControl.LogError(CLASS_NAME, l_strFunctionName, exception);
            }
            finally
            {
                
                // When the object changes, the files created for the previous one are deleted
                // and the list is dropped.
                if (l_blnResult)
                {
                    // Because this runs in finally and depends only on l_blnResult, an exception
                    // before the result is set keeps the files.
                    DeletePreviouslyCreatedFile(m_previouslyCreatedFiles);
                    m_previouslyCreatedFiles = null;
                }

                p_objObjectToView = null;
            }

            return l_blnResult;
        }


        /// <summary>
        /// The default is true only when both are null; subclasses override it with ID-based
        /// checks.
        /// </summary>
        protected virtual Boolean CompareObjects(object p_currentObject, object p_newObject)
        {
            String l_strFunctionName = "CompareObjects";
            Boolean l_blnResult = false;
            try
            {
                if (p_currentObject == null && p_newObject == null)
                {
                    l_blnResult = true;
                }
            }
            catch (Exception exception)
            {
                MainUserControl.LogError(CLASS_NAME, l_strFunctionName, exception);
            }
            finally
            {
                p_currentObject = null;
                p_newObject = null;
            }

            return l_blnResult;
        }
        

        public virtual void OnTabSelected(GalneVan.Widgets.BriroNex.TabPages.View.ViewUserControl p_argument)
        {
            try
            {
                // LoadView is not called while ObjectToView is null.
                if (ObjectToView != null)
                {
                    p_argument.LoadView(ObjectToView);
                }
            }
            catch(Exception exception)
            {
                MainUserControl.LogError(CLASS_NAME, "OnTabSelected", exception);
            }
        }

        /// <summary>
        /// Takes the list as object and casts it with as. Missing files are skipped, and a file
        /// that fails to delete is passed over so the rest are still tried. A failure of the loop
        /// itself is swallowed without logging.
        /// </summary>
        private void DeletePreviouslyCreatedFile(object p_previouslyCreatedFiles)
        {
            try
            {
                if (p_previouslyCreatedFiles == null)
                    return;
                ArrayList al = p_previouslyCreatedFiles as ArrayList;
                foreach (String strFile in al)
                {
                    try
                    {
                        if (File.Exists(strFile))
                        {
                            File.Delete(strFile);
                        }
                    }
                    catch (Exception)
                    {
                        continue;
                    }
                }
            }
            catch (Exception)
            {
                ;
            }
            finally
            {
                p_previouslyCreatedFiles = null;
            }
        }

        /// <summary>
        /// Creates the list on first use. Paths are kept until SetObjectToView sees a change, then
        /// deleted, and the list is dropped. A duplicate path is stored again, and File.Exists
        /// makes its second delete a no-op.
        /// </summary>
        internal void OnFileCreated(string p_filePath)
        {
            try
            {
                if (m_previouslyCreatedFiles == null)
                {
                    m_previouslyCreatedFiles = new ArrayList();
                }
                m_previouslyCreatedFiles.Add(p_filePath);
            }
            catch (Exception exception)
            {
                MainUserControl.LogError(CLASS_NAME, "OnFileCreated", exception);
            }
            finally
            {
                p_filePath = null;
            }
        }

        /// <summary>
        /// Returns null when no one subscribes to OnRequestItem or the handler throws, so a
        /// caller's cast then yields null.
        /// </summary>
        protected Object GetItem(Object p_ItemId)
        {
            try
            {
                if (OnRequestItem != null)
                {
                    return OnRequestItem(p_ItemId);
                }
            }
            catch (Exception exception)
            {
                MainUserControl.LogError(CLASS_NAME, "GetItem", exception);
            }
            finally
            {
                p_ItemId = null;
            }
            return null;
        }
        #endregion

        #endregion
    }
}
