/*
 * Gives the hex view the file path of a document item. InitViewDetails reads FilePath, passes it
 * to m_FileCreated and returns it as the view's result. The result is null if the item is null,
 * the cast fails, or m_FileCreated throws, because the result is assigned only after that call
 * returns.
 */
using System;
using System.IO;
using GalneVan;
using TORTEZA.SysMessagingItems;

namespace GalneVan.Widgets.BriroNex.TabPages.Presenter
{
    class DocumentHexViewPresenter : ViewPresenter
    {

        internal override object InitViewDetails(object p_objectToView)
        {
            string strFilePath = null;
            DocumentItem objMsgItem = null;
            string strMsgPath = string.Empty;
            try
            {
                objMsgItem = (DocumentItem)p_objectToView;

                if (objMsgItem != null)
                {
                    strMsgPath = objMsgItem.FilePath;
                    m_FileCreated(strMsgPath);
                    strFilePath = strMsgPath;
                }
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "InitViewDetails", ex);
            }
            finally
            {
                // Clearing the parameter and the local affects only this method's copies; the
                // caller's reference is untouched.
                p_objectToView = null;
                strMsgPath = null;
            }
            return strFilePath;
        }

        /// <summary>
        /// Combines MessageClass.str_AppFilePreviewPath with the document's FileName, reports the
        /// path through m_FileCreated and returns it. A null document or a failure in Path.Combine
        /// returns an empty string; if m_FileCreated throws, the combined path is still returned.
        /// </summary>
        private string ConvertAttachmentItemToEml(DocumentItem p_objDocument)
        {
            string strMsgPath = string.Empty;

            try
            {
                #region Create it in TEMP folder and return FilePath

                if (p_objDocument != null)
                {
                    strMsgPath = Path.Combine(MessageClass.str_AppFilePreviewPath, p_objDocument.FileName);
                    m_FileCreated(strMsgPath);
                }
                #endregion
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "ConvertAttachmentItemToEml", ex);
            }
            finally
            {
                p_objDocument = null;
            }
            return strMsgPath;
        }
        /// <summary>
        /// No constructor changes this value, so log entries from this class use this literal.
        /// </summary>
        string CLASS_NAME = "DocumentHexViewPresenter";
    }
}
