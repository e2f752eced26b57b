/*
 * Builds the property list a property grid shows for this object. GetProperties takes the default
 * descriptors, reads each one's DynamicPropertyFilterAttribute, and looks up the property it
 * names. It keeps the property only when that property's current value, turned into a string,
 * exactly matches an entry of ShowInCategories. The other ICustomTypeDescriptor members hand
 * straight on to TypeDescriptor's default description.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace Evvelia.Common.Configuration
{
    /// <summary>
    /// A property-grid source that hides each property marked with DynamicPropertyFilterAttribute
    /// unless the current value of the property it names is one of the categories it lists.
    /// Properties without the attribute are always shown.
    /// </summary>
    public class FilterablePropertyBase : ICustomTypeDescriptor
    {
        #region ICustomTypeDescriptor Members
        /// <summary>
        /// Returns the filtered properties for the given attributes.
        /// </summary>
        public PropertyDescriptorCollection GetProperties(Attribute[] attributes)
        {
            // Passing true skips this object's own ICustomTypeDescriptor; without it,
            // TypeDescriptor would call back into this method and recurse without end.
            PropertyDescriptorCollection all = TypeDescriptor.GetProperties(this, attributes, true);
            // The controlling property is not browsable, so it is looked up unfiltered.
            PropertyDescriptorCollection unfiltered = TypeDescriptor.GetProperties(this, true);
            List<PropertyDescriptor> shown = new List<PropertyDescriptor>();

            foreach (PropertyDescriptor property in all)
            {
                DynamicPropertyFilterAttribute filter = (DynamicPropertyFilterAttribute)property.Attributes[typeof(DynamicPropertyFilterAttribute)];

                if (filter == null)
                {
                    shown.Add(property);
                    continue;
                }

                // If no property has the named controller, the filtered property is left out.
                PropertyDescriptor controller = unfiltered[filter.PropertyName];

                if (controller != null)
                {
                    // A null value gives an empty string, and an enum gives its member name, so
                    // categories list enum names, e.g. "Advanced".
                    string value = Convert.ToString(controller.GetValue(this));

                    // Entries are matched exactly, case and spaces included: with "Basic,Advanced"
                    // a value of "Advanced" is shown, while "Basic, Advanced" yields " Advanced",
                    // which does not match.
                    if (filter.ShowInCategories.Split(',').Contains(value))
                    {
                        shown.Add(property);
                    }
                }
            }

            return new PropertyDescriptorCollection(shown.ToArray());
        }

        /// <summary>
        /// Returns the filtered properties.
        /// </summary>
        public PropertyDescriptorCollection GetProperties()
        {
            // An empty attribute array applies no attribute filter, so only the dynamic filter
            // removes properties.
            return this.GetProperties(new Attribute[0]);
        }

        public AttributeCollection GetAttributes()
        {
            return TypeDescriptor.GetAttributes(this, true);
        }

        public string GetClassName()
        {
            return TypeDescriptor.GetClassName(this, true);
        }

        public string GetComponentName()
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

        /// <summary>
        /// Returning this makes every descriptor read and write its value on this object.
        /// </summary>
        public object GetPropertyOwner(PropertyDescriptor pd)
        {
            return this;
        }
        #endregion
    }
}
