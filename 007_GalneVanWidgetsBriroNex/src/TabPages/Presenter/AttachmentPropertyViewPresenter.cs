/*
 * Builds the data for an attachment's property grid. When the attachment has a
 * FileMetaDataProperties object, each public property of its runtime type is read by reflection
 * and added as a CustomProperty, the string pairs in m_ExtraProperty are added after them, and the
 * CustomPropertyGridClass is returned. Without that object, an AttachmentPropertyDetails holding
 * the two times, the name and the size is returned instead. Each property is added inside its own
 * try block, so a getter that throws is logged and skipped without losing the rest of the grid.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using TORTEZA.SysMessagingItems;

namespace GalneVan.Widgets.BriroNex.TabPages.Presenter
{
    internal class AttachmentPropertyViewPresenter : ViewPresenter
    {
        string CLASS_NAME = "AttachmentPropertyViewPresenter";

        public AttachmentPropertyViewPresenter()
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
            AttachmentPropertyDetails objProperty = null;
            Attachment objItemToShow = null;
            try
            {
                CustomPropertyGridClass cpgc = null;
                objItemToShow = (Attachment)p_objectToView;
                // A null or wrongly typed argument ends in the outer catch, so the method returns
                // null.
                if (objItemToShow == null)
                {
                    throw new Exception("Attachment object is null.");
                }
                objProperty = new AttachmentPropertyDetails();
                objProperty.CreationTime = Convert.ToString(objItemToShow.CreationTime);
                objProperty.LastModificationTime = Convert.ToString(objItemToShow.LastModificationTime);
                objProperty.Name = objItemToShow.FileName;
                // Size is given in whole kilobytes rounded down, with a floor of 1: 500 bytes
                // gives 0 and so "1", and 5000 bytes gives "4".
                objProperty.SizeInBytes = ((objItemToShow.FileSize / 1024) == 0) ? "1" : (objItemToShow.FileSize / 1024).ToString();

                if (objItemToShow.FileMetaDataProperties != null)
                {
                    cpgc = new CustomPropertyGridClass();
                    string propertyType = "";
                    string category = "";
                    CustomProperty customProperty = null;
                    PropertyInfo[] collProperties = objItemToShow.FileMetaDataProperties.GetType().GetProperties();
                    for (int m = 0; m < collProperties.Length; m++)
                    {
                        PropertyInfo metaProperty = collProperties[m];
                        try
                        {
                            // A metadata property named filename, in any letter case, takes the
                            // attachment's own FileName as both value and category. If that name
                            // is empty, the reflected value is used as for any other property.
                            if (metaProperty.Name.ToLower() == "filename" && !string.IsNullOrEmpty(objItemToShow.FileName))
                            {
                                propertyType = "Attachment file Details";
                                category = objItemToShow.FileName;
                                customProperty = new CustomProperty(metaProperty.Name, objItemToShow.FileName, true, true, propertyType, category);
                            }
                            else
                            {
                                propertyType = "Attachment file Details";
                                // Every other property becomes its own category, named after the
                                // property.
                                category = metaProperty.Name;
                                customProperty = new CustomProperty(
                                metaProperty.Name,
                                objItemToShow.FileMetaDataProperties.GetType().GetProperty(metaProperty.Name).GetValue(objItemToShow.FileMetaDataProperties, null),
                                true, true, propertyType, category);
                            }
                            cpgc.Add(customProperty);
                        }
                        catch (Exception excep)
                        {
                            MainUserControl.LogError(CLASS_NAME, "InitViewDetails  =>  foreach  ", excep);
                        }
                    }
                    // The extra pairs are appended after the reflected properties, in the order
                    // the collection enumerates them.
                    if (objItemToShow.FileMetaDataProperties != null && objItemToShow.FileMetaDataProperties.m_ExtraProperty != null && objItemToShow.FileMetaDataProperties.m_ExtraProperty.Count > 0)
                    {
                        foreach (KeyValuePair<string, string> extraChilds in objItemToShow.FileMetaDataProperties.m_ExtraProperty)
                        {
                            try
                            {
                                // Pairs with a null key or a null value are skipped.
                                if (extraChilds.Key != null && extraChilds.Value != null)
                                {
                                    propertyType = "Attachment file Details";
                                    category = extraChilds.Key;
                                    customProperty = new CustomProperty(extraChilds.Key, extraChilds.Value, true, true, propertyType, category);
                                    cpgc.Add(customProperty);
                                }
                            }
                            catch (Exception excep)
                            {
                                MainUserControl.LogError(CLASS_NAME, "InitViewDetails  foreach => ", excep);
                            }
                        }
                    }
                    // Returning here means AttachmentPropertyDetails reaches the caller only when
                    // there is no metadata object.
                    return cpgc;
                }
            }
            catch (Exception excep)
            {
                MainUserControl.LogError(CLASS_NAME, "InitViewDetails", excep);
            }
            finally
            {
                objItemToShow = null;
                p_objectToView = null;
            }
            return objProperty;
        }
    }
}
