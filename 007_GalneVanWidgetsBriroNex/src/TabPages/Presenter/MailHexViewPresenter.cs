/*
 * Prepares a mail's EML file and returns its file name. InitViewDetails fills in a default name
 * from the mail ID when none is set, lets the base class's ConvertEmailItemToEml process the mail,
 * and then returns the name stored on the mail.
 */
using System;
using TORTEZA.SysMessagingItems;
using GalneVan.Widgets.BriroNex;

namespace GalneVan.Widgets.BriroNex.TabPages.Presenter
{
    internal class MailHexViewPresenter : MailViewPresenter
    {
        string CLASS_NAME = "MailHexViewPresenter";

        public MailHexViewPresenter()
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
            string EMLFileName = null;
            Mail objItemToPreview = null;
            try
            {
                objItemToPreview = (Mail)p_objectToView;
                if (objItemToPreview != null)
                {
                    // The default name is written onto the mail object itself, so ID "42" gives
                    // "42.eml", a bare name with no folder. Later calls on the same mail keep that
                    // name.
                    if (string.IsNullOrEmpty(objItemToPreview.m_strEMLFilePath))
                    {
                        objItemToPreview.m_strEMLFilePath = objItemToPreview.m_objMail_ID.m_strMailID + ".eml";
                    }

                    ConvertEmailItemToEml(objItemToPreview);
                    // The path is read after the conversion call, so any change that call makes to
                    // m_strEMLFilePath is what gets returned.
                    EMLFileName = objItemToPreview.m_strEMLFilePath;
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
            return EMLFileName;
        }
    }
}
