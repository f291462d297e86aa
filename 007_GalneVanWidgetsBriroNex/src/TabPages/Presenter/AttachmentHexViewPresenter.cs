/*
 * Writes an attachment's raw bytes into the application's preview folder and returns the resulting
 * file path. InitViewDetails casts the incoming object and hands it to ConvertAttachmentItemToEml,
 * which builds the path, writes the bytes and then passes the path to the base class's
 * m_FileCreated callback.
 */
using System;
using System.IO;
using TORTEZA.SysMessagingItems;
using GalneVan.Tools.SysDataGridView;
using GalneVan.Widgets.BriroNex;
using static GalneVan.MessageClass;
using Attachment = TORTEZA.SysMessagingItems.Attachment;

namespace GalneVan.Widgets.BriroNex.TabPages.Presenter
{
    internal class AttachmentHexViewPresenter : ViewPresenter
    {
        string CLASS_NAME = "AttachmentHexViewPresenter";

        /// <summary>
        /// Replaces the fallback name with the runtime type name, so logged errors carry the
        /// class's actual name.
        /// </summary>
        public AttachmentHexViewPresenter()
        {
            try
            {
                CLASS_NAME = this.GetType().Name;
            }
            catch (Exception excep)
            {
                MainUserControl.LogError(CLASS_NAME, "Constructor", excep);
            }
        }

        internal override object InitViewDetails(object p_objectToView)
        {
            string filePath = null;
            Attachment objItemToPreview = null;
            try
            {
                // An argument that is not an Attachment throws InvalidCastException, which is
                // logged, and null is returned; a null argument also yields null.
                objItemToPreview = (Attachment)p_objectToView;
                if (objItemToPreview != null)
                {
                    filePath = ConvertAttachmentItemToEml(objItemToPreview);
                }
            }
            catch (Exception excep)
            {
                MainUserControl.LogError(CLASS_NAME, "InitViewDetails", excep);
            }
            finally
            {
                p_objectToView = null;
                objItemToPreview = null;
            }
            return filePath;
        }

        private string ConvertAttachmentItemToEml(Attachment p_objAttachment)
        {
            string strReturnFilePath = string.Empty;
            try
            {

                if (p_objAttachment != null)
                {
                    // Path.GetFileName keeps only the last segment of FileName, so
                    // "dir\report.pdf" becomes "report.pdf" under the preview folder. A null
                    // FileName makes Path.Combine throw before the assignment, so string.Empty is
                    // returned.
                    strReturnFilePath = Path.Combine(MessageClass.str_AppFilePreviewPath, Path.GetFileName(p_objAttachment.FileName));
                    // The path is still returned and reported when AsArray is null, although no
                    // file is written then. WriteAllBytes overwrites any existing file of that
                    // name.
                    if (p_objAttachment.AsArray != null)
                    {
                        File.WriteAllBytes(strReturnFilePath, p_objAttachment.AsArray);
                    }
                    m_FileCreated(strReturnFilePath);
                }
            }
            catch (Exception excep)
            {
                MainUserControl.LogError(CLASS_NAME, "ConvertAttachmentItemToEml", excep);
            }
            finally
            {
                p_objAttachment = null;
            }
            return strReturnFilePath;
        }
    }
}
