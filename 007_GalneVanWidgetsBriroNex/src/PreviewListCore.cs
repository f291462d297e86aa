/*
 * Defines the data types behind an attachment view and a property grid. ExtraFieldsForDataTable
 * and AttachmentDictProp hold column defaults. CustomPropertyGridClass keeps a list of
 * CustomProperty entries and, through ICustomTypeDescriptor, hands each one to a property grid as
 * a property of its own. AttachmentPropertyDetails shows read-only file facts under one category.
 * GlobalizedPropertyAttribute carries resource name, description and table strings for a property.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using System.Windows.Forms;
using SelriVel.UI.MailPreview;
using Microsoft.Office.Interop.Excel;
using Application = Microsoft.Office.Interop.Excel.Application;
using Rectangle = System.Drawing.Rectangle;
using System.IO;
using static SelriVel.UI.MailPreview.MailControl;

namespace GalneVan.Widgets.BriroNex
{
    public class ExtraFieldsForDataTable
    {
        /// <summary>
        /// CheckBox starts false; the string fields start as default column captions that callers
        /// can replace per instance.
        /// </summary>
        public bool CheckBox;
        public string Icon = "";
        public string Subject = "Subject";
        public string FileName = "File Name";
        public string FileSize = "File Size";

    }

    /// <summary>
    /// Property to be shown up in propgrid for an attachment.
    /// </summary>
    internal class AttachmentDictProp
    {
        internal string ColumnName = string.Empty;
        /// <summary>
        /// A column is visible unless a caller sets this to false.
        /// </summary>
        internal bool Visibility = true;
    }

    /// <summary>
    /// Class displaying custom properties in a propertygrid.
    /// </summary>
    public class CustomPropertyGridClass : CollectionBase, ICustomTypeDescriptor
    {
        /// <summary>
        /// No duplicate check is made, so two entries with the same Name can both be added;
        /// Contains and Remove look entries up by Name.
        /// </summary>
        public void Add(CustomProperty Value)
        {
            this.List.Add(Value);
        }
        public void Remove(string Name)
        {
            foreach (CustomProperty property in this.List)
            {
                if (property.Name == Name)
                {
                    this.List.Remove(property);
                    // The return straight after the removal is needed: going on with the foreach
                    // after changing List would throw an InvalidOperationException. Only the first
                    // entry with a matching Name is removed, and an unknown name is ignored.
                    return;
                }
            }
        }
        public bool Contains(CustomProperty Value)
        {
            bool blFound = false;
            foreach (CustomProperty oCustomProp in List)
            {
                // Entries match by Name alone, so a different CustomProperty object with the same
                // Name counts as found.
                if (oCustomProp.Name.Equals(Value.Name))
                {
                    blFound = true;
                    break;
                }
            }

            return blFound;
        }
        /// <summary>
        /// The item is cast back from the untyped CollectionBase list; an index outside 0..Count-1
        /// throws.
        /// </summary>
        public CustomProperty this[int index]
        {
            get
            {
                return ((CustomProperty)List[index]);
            }
            set
            {
                List[index] = value;
            }
        }

        #region "TypeDescriptor implementation"
        /// <summary>
        /// Each descriptor member passes true so that TypeDescriptor skips this object's own
        /// ICustomTypeDescriptor and returns the reflected defaults; without it these calls would
        /// come back into this class and recurse.
        /// </summary>
        public String GetClassName()
        {
            return TypeDescriptor.GetClassName(this, true);
        }

        public AttributeCollection GetAttributes()
        {
            return TypeDescriptor.GetAttributes(this, true);
        }

        public String GetComponentName()
        {
            return TypeDescriptor.GetComponentName(this, true);
        }

        public TypeConverter GetConverter()
        {
            return TypeDescriptor.GetConverter(this, true);
        }

        public EventDescriptor GetDefaultEvent()
        {
            return TypeDescriptor.GetDefaultEvent(this, true);
        }

        public PropertyDescriptor GetDefaultProperty()
        {
            return TypeDescriptor.GetDefaultProperty(this, true);
        }

        public object GetEditor(Type editorBaseType)
        {
            return TypeDescriptor.GetEditor(this, editorBaseType, true);
        }

        public EventDescriptorCollection GetEvents(Attribute[] attributes)
        {
            return TypeDescriptor.GetEvents(this, attributes, true);
        }

        public EventDescriptorCollection GetEvents()
        {
            return TypeDescriptor.GetEvents(this, true);
        }

        //this is the important bit....
        public PropertyDescriptorCollection GetProperties(Attribute[] attributes)
        {
            // One descriptor per list entry, in list order: with three entries the grid sees three
            // properties, whatever fields the class itself declares.
            PropertyDescriptor[] newProps = new PropertyDescriptor[this.Count];
            for (int i = 0; i < this.Count; i++)
            {
                CustomProperty prop = this[i];
                // The attribute filter passed in by the grid goes to every descriptor unchanged;
                // the entries themselves are not filtered here.
                newProps[i] = new CustomPropertyDescriptor(ref prop, attributes);
            }

            return new PropertyDescriptorCollection(newProps);
        }

        public PropertyDescriptorCollection GetProperties()
        {
            // This overload returns the class's reflected properties, not the list entries that
            // the overload above builds.
            return TypeDescriptor.GetProperties(this, true);
        }

        public object GetPropertyOwner(PropertyDescriptor pd)
        {
            // The collection owns every descriptor it builds, so the grid reads and writes values
            // through this object.
            return this;
        }
        #endregion
    }

    /// <summary>
    /// Mandatory class only used for displaying Attachment Details on PG
    /// </summary>
    public class AttachmentPropertyDetails : GlobalizedObject
    {
        #region Attachment Doucment/Additional Attachment Information Section

        /// <summary>
        /// ReadOnly(true) stops editing in a property grid, while the public setters still let code
        /// fill in the values.
        /// </summary>
        [CategoryAttribute("Attachment Details")]
        [ReadOnly(true)]
        public string Name
        {
            get { return m_FileName; }
            set { m_FileName = value; }
        }

        [CategoryAttribute("Attachment Details")]
        [ReadOnly(true)]
        public string SizeInBytes
        {
            // The size is held as a string, so any formatting is left to the caller.
            get { return m_FileSizeInBytes; }
            set { m_FileSizeInBytes = value; }


        }

        [CategoryAttribute("Attachment Details")]
        [ReadOnly(true)]
        public string CreationTime
        {
            get { return m_FileCreationTime; }
            set { m_FileCreationTime = value; }
        }

        [CategoryAttribute("Attachment Details")]
        [ReadOnly(true)]
        public string LastModificationTime
        {
            get { return m_FileModificationTime; }
            set { m_FileModificationTime = value; }
        }
        #endregion
        #region Class Members
        private string m_FileName = string.Empty;
        private string m_FileType = string.Empty;
        private string m_FileSizeInBytes = string.Empty;
        private string m_FileCreationTime = string.Empty;
        private string m_FileModificationTime = string.Empty;
        #endregion

    }

    /// <summary>
    /// At most one per property, and the attribute is inherited by overriding properties.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false, Inherited = true)]
    public class GlobalizedPropertyAttribute : Attribute
    {
        private string resourceName = "";
        private string resourceDescription = "";
        private string resourceTable = "";

        /// <summary>
        /// Only the name is set here; Description and Table keep their initial values until set
        /// through their properties.
        /// </summary>
        public GlobalizedPropertyAttribute(string name)
        {
            resourceName = name;
        }

        public string Name
        {
            get
            {
                return resourceName;
            }
            set
            {
                resourceName = value;
            }
        }

        public string Description
        {
            get
            {
                return resourceDescription;
            }
            set
            {
                resourceDescription = value;
            }
        }

        public string Table
        {
            get
            {
                return resourceTable;
            }
            set
            {
                resourceTable = value;
            }
        }
    }
}
