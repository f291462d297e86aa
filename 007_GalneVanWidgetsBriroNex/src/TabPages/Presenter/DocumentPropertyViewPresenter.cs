/*
 * Builds a property grid for a document item from its MetaData. Rows are added in three passes
 * into one CustomPropertyGridClass: first each public property of the metadata object whose value
 * can be read, then each extra key/value pair, then MD5 and SHA1 read by name from the item
 * itself. The result type depends on the input: the grid when MetaData exists, an empty
 * AttachmentPropertyDetails when MetaData is null, and null when the item is null or not a
 * DocumentItem. A failure on one row is logged or ignored, and the other rows still load.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using TORTEZA.SysMessagingItems;

namespace GalneVan.Widgets.BriroNex.TabPages.Presenter
{
    class DocumentPropertyViewPresenter : ViewPresenter
    {
        /// <summary>
        /// Literal used for logging until the constructor replaces it with the runtime type name.
        /// </summary>
        string CLASS_NAME = "DocumentPropertyViewPresenter";

        public DocumentPropertyViewPresenter()
        {
            try
            {
                CLASS_NAME = this.GetType().Name;
            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "Constructor", ex);
            }
        }


        internal override object InitViewDetails(object p_objectToView)
        {
            AttachmentPropertyDetails objProperties = null;
            DocumentItem objMsgItem = null;
            try
            {
                objMsgItem = (DocumentItem)p_objectToView;
                // A null item is turned into an exception so that it is logged through the outer
                // catch. objProperties is still null then, and that null is returned.
                if (objMsgItem == null)
                {
                    throw new Exception("Attachment object is null.");
                }
                else
                {
                    // This is created before the MetaData check, so a null MetaData returns this
                    // empty object rather than null.
                    objProperties = new AttachmentPropertyDetails();
                    if (objMsgItem.MetaData != null)
                    {
                        #region Fetch File details from MetaData Property and populate Property Grid
                        CustomPropertyGridClass objProperty = new CustomPropertyGridClass();

                        string strCategory = "";
                        string strDesc = "";
                        CustomProperty objProp;

                        // GetProperties yields the public instance properties of the metadata's
                        // runtime type. Each one is read in its own try, so a throwing getter, an
                        // indexer that needs arguments, or a duplicate name that makes GetProperty
                        // ambiguous loses only that one row.
                        foreach (System.Reflection.PropertyInfo objPropInfo in objMsgItem.MetaData.GetType().GetProperties())
                        {
                            try
                            {
                                strCategory = "Attachment file Details";
                                strDesc = objPropInfo.Name;

                                objProp = new CustomProperty(objPropInfo.Name,
                                               objMsgItem.MetaData.GetType().GetProperty(objPropInfo.Name).GetValue(objMsgItem.MetaData, null),
                                               true, true,
                                               strCategory, strDesc);

                                objProperty.Add(objProp);
                            }
                            catch (Exception ex)
                            {
                                MainUserControl.LogError(CLASS_NAME, "InitViewDetails  =>  foreach  ", ex);
                            }
                        }
                        

                        #region fetch extra properties
                        if (objMsgItem.MetaData != null && objMsgItem.MetaData.m_ExtraProperty != null && objMsgItem.MetaData.m_ExtraProperty.Count > 0)
                        {
                            foreach (KeyValuePair<string, string> objProps in objMsgItem.MetaData.m_ExtraProperty)
                            {
                                try
                                {
                                    // Pairs with a null key or a null value are skipped without
                                    // logging.
                                    if (objProps.Key != null && objProps.Value != null)
                                    {
                                        strCategory = "Attachment file Details";
                                        strDesc = objProps.Key;

                                        objProp = new CustomProperty(objProps.Key,objProps.Value,true, true,strCategory, strDesc);

                                        objProperty.Add(objProp);
                                    }

                                }
                                catch (Exception ex)
                                {
                                    MainUserControl.LogError(CLASS_NAME, "InitViewDetails  foreach => ", ex);
                                }
                            }
                        }
                        #endregion

                        #region Fetch MD5 and SHA1
                        // MD5 and SHA1 are looked up by name on the item's runtime type. If either
                        // is missing, GetProperty returns null, the call throws, and the exception
                        // is swallowed silently. If MD5 succeeds and SHA1 fails, the MD5 row
                        // stays.
                        try
                        {
                            // strCategory holds whatever the loops last set. If MetaData exposed
                            // no public properties and had no pair with both key and value, it is
                            // still the empty string here.
                            objProp = new CustomProperty("MD5",
                                                objMsgItem.GetType().GetProperty("MD5").GetValue(objMsgItem, null),
                                                true, true,
                                                strCategory, "MD5");
                            objProperty.Add(objProp);

                            objProp = new CustomProperty("SHA1",
                                                objMsgItem.GetType().GetProperty("SHA1").GetValue(objMsgItem, null),
                                                true, true,
                                                strCategory, "SHA1");
                            objProperty.Add(objProp);
                        }
                        catch (Exception)
                        {
                        }
                        #endregion
 
                        // Returning from inside the try still runs the finally block below.
                        return objProperty;
                        #endregion
                    }
                }

            }
            catch (Exception ex)
            {
                MainUserControl.LogError(CLASS_NAME, "InitViewDetails", ex);
            }
            finally
            {
                // Clearing these locals does not affect the caller's reference.
                objMsgItem = null;
                p_objectToView = null;
            }
            return objProperties;
        }
    }
}
