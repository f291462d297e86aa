/*
 * Exposes rows built at run time and an object's own properties to a PropertyGrid. The grid reads
 * and writes a CustomProperty through its CustomPropertyDescriptor, which passes every value
 * access to the CustomProperty and ignores the component argument. GlobalizedObject answers the
 * grid's type-descriptor queries. In GetProperties it wraps each reflected property that carries
 * GlobalizedPropertyAttribute in a private descriptor, which takes its display name and
 * description from ResourceFetcher and forwards all value access to the reflected descriptor.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace GalneVan.Widgets.BriroNex
{
    /// <summary>
    /// One row of a property grid built at run time (see CustomPropertyGridClass): a name, a value,
    /// the category it is listed under and the description shown below the grid.
    /// </summary>
    public class CustomProperty
    {
        /// <summary>
        /// Stores the six values as given. Afterwards only Value can change, because the other
        /// setters are private.
        /// </summary>
        public CustomProperty(string p_name, object p_value, bool p_readOnly, bool p_visible, string p_category, string p_description)
        {
            Name = p_name;
            Value = p_value;
            ReadOnly = p_readOnly;
            Visible = p_visible;
            Category = p_category;
            Description = p_description;
        }

        public string Name { get; private set; }
        /// <summary>
        /// Value is the only public setter. CustomPropertyDescriptor.SetValue writes here, so an
        /// edit made in the grid lands on this object.
        /// </summary>
        public object Value { get; set; }
        public bool ReadOnly { get; private set; }
        public bool Visible { get; private set; }
        public string Category { get; private set; }
        public string Description { get; private set; }
    }

    /// <summary>
    /// Shows a CustomProperty in a PropertyGrid: its name, category, description, read-only state
    /// and visibility, and reads and writes its value.
    /// </summary>
    public class CustomPropertyDescriptor : PropertyDescriptor
    {
        /// <summary>
        /// Holds a reference to the CustomProperty, not a copy of its values, so a later change to
        /// Value shows through GetValue.
        /// </summary>
        private readonly CustomProperty m_objProperty;

        /// <summary>
        /// The base constructor takes the row's Name as the descriptor's name. With ref, callers
        /// must pass a variable; the constructor only reads it.
        /// </summary>
        public CustomPropertyDescriptor(ref CustomProperty p_property, Attribute[] p_attributes)
            : base(p_property.Name, p_attributes)
        {
            m_objProperty = p_property;
        }

        public override string Category { get { return m_objProperty.Category; } }
        public override string Description { get { return m_objProperty.Description; } }
        public override bool IsReadOnly { get { return m_objProperty.ReadOnly; } }
        public override bool IsBrowsable { get { return m_objProperty.Visible; } }
        public override Type ComponentType { get { return null; } }
        /// <summary>
        /// The type comes from the value held right now. For example, a Value of 5 reports Int32,
        /// and a null Value reports string, so the grid edits it as text.
        /// </summary>
        public override Type PropertyType { get { return m_objProperty.Value == null ? typeof(string) : m_objProperty.Value.GetType(); } }
        /// <summary>
        /// Rows have no default: the grid offers no reset, ResetValue does nothing and no value is
        /// marked for serialization.
        /// </summary>
        public override bool CanResetValue(object component) { return false; }
        /// <summary>
        /// The component argument is ignored; the value lives only in the CustomProperty.
        /// </summary>
        public override object GetValue(object component) { return m_objProperty.Value; }
        public override void SetValue(object component, object value) { m_objProperty.Value = value; }
        public override void ResetValue(object component) { }
        public override bool ShouldSerializeValue(object component) { return false; }
    }

    /// <summary>
    /// Base of objects shown in a PropertyGrid in the user's language: a property marked with
    /// GlobalizedPropertyAttribute takes its name and description from the string table
    /// (ResourceFetcher); the others are shown as declared.
    /// </summary>
    public class GlobalizedObject : ICustomTypeDescriptor
    {
        /// <summary>
        /// Passing true as noCustomTypeDesc makes TypeDescriptor reflect the declared properties
        /// without calling back into this method, which would otherwise recurse.
        /// </summary>
        public PropertyDescriptorCollection GetProperties(Attribute[] attributes)
        {
            List<PropertyDescriptor> l_props = new List<PropertyDescriptor>();
            foreach (PropertyDescriptor l_prop in TypeDescriptor.GetProperties(this, attributes, true))
            {
                // The code treats a null result as absent, and such a property's descriptor goes
                // into the list unchanged.
                GlobalizedPropertyAttribute l_attr = (GlobalizedPropertyAttribute)l_prop.Attributes[typeof(GlobalizedPropertyAttribute)];
                l_props.Add(l_attr == null ? l_prop : new GlobalizedPropertyDescriptor(l_prop, l_attr));
            }
            return new PropertyDescriptorCollection(l_props.ToArray());
        }

        /// <summary>
        /// The parameterless overload filters with an empty attribute array.
        /// </summary>
        public PropertyDescriptorCollection GetProperties() { return GetProperties(new Attribute[0]); }
        public AttributeCollection GetAttributes() { return TypeDescriptor.GetAttributes(this, true); }
        public string GetClassName() { return TypeDescriptor.GetClassName(this, true); }
        public string GetComponentName() { return TypeDescriptor.GetComponentName(this, true); }
        public TypeConverter GetConverter() { return TypeDescriptor.GetConverter(this, true); }
        public EventDescriptor GetDefaultEvent() { return TypeDescriptor.GetDefaultEvent(this, true); }
        public PropertyDescriptor GetDefaultProperty() { return TypeDescriptor.GetDefaultProperty(this, true); }
        public object GetEditor(Type editorBaseType) { return TypeDescriptor.GetEditor(this, editorBaseType, true); }
        public EventDescriptorCollection GetEvents(Attribute[] attributes) { return TypeDescriptor.GetEvents(this, attributes, true); }
        public EventDescriptorCollection GetEvents() { return TypeDescriptor.GetEvents(this, true); }
        /// <summary>
        /// Returning this makes the grid hand this object to the descriptors as the component for
        /// GetValue and SetValue.
        /// </summary>
        public object GetPropertyOwner(PropertyDescriptor pd) { return this; }

        private class GlobalizedPropertyDescriptor : PropertyDescriptor
        {
            private readonly PropertyDescriptor m_objBase;
            private readonly GlobalizedPropertyAttribute m_objAttribute;

            /// <summary>
            /// base(p_base) copies the name and attributes of the wrapped descriptor. The wrapped
            /// descriptor is also kept, because all value access is forwarded to it.
            /// </summary>
            public GlobalizedPropertyDescriptor(PropertyDescriptor p_base, GlobalizedPropertyAttribute p_attribute) : base(p_base)
            {
                m_objBase = p_base;
                m_objAttribute = p_attribute;
            }

            /// <summary>
            /// The name is looked up on every read, with the attribute's Name as the key. A change
            /// of language shows on the next read, and a key missing from the table shows as the
            /// key text.
            /// </summary>
            public override string DisplayName { get { return ResourceFetcher.GetString(m_objAttribute.Name); } }
            public override string Description
            {
                // A null or empty Description in the attribute falls back to the reflected
                // property's own description.
                get { return string.IsNullOrEmpty(m_objAttribute.Description) ? m_objBase.Description : ResourceFetcher.GetString(m_objAttribute.Description); }
            }
            public override Type ComponentType { get { return m_objBase.ComponentType; } }
            public override bool IsReadOnly { get { return m_objBase.IsReadOnly; } }
            public override Type PropertyType { get { return m_objBase.PropertyType; } }
            public override bool CanResetValue(object component) { return m_objBase.CanResetValue(component); }
            /// <summary>
            /// Reads and writes go straight to the reflected property of the component.
            /// </summary>
            public override object GetValue(object component) { return m_objBase.GetValue(component); }
            public override void ResetValue(object component) { m_objBase.ResetValue(component); }
            public override void SetValue(object component, object value) { m_objBase.SetValue(component, value); }
            public override bool ShouldSerializeValue(object component) { return m_objBase.ShouldSerializeValue(component); }
        }
    }
}
