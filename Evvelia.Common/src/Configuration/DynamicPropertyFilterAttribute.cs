/*
 * Holds a property name and a category string, stored exactly as passed to the constructor (null
 * included) and exposed read-only; nothing here parses or checks the category string.
 */
using System;

namespace Evvelia.Common.Configuration
{
    [AttributeUsage(AttributeTargets.Property, Inherited = true)]
    public sealed class DynamicPropertyFilterAttribute : Attribute
    {
        private string propertyName;
        private string showInCategories;

        public DynamicPropertyFilterAttribute(string propertyName, string showInCategories)
        {
            this.propertyName = propertyName;
            this.showInCategories = showInCategories;
        }

        public string PropertyName
        {
            get
            {
                return propertyName;
            }
        }

        public string ShowInCategories
        {
            get
            {
                return showInCategories;
            }
        }
    }
}
