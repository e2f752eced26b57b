/*
 * Lets a property editor show the names of the edited property's enum type as a drop-down of
 * standard values, while the value itself stays a plain string.
 */
using System;
using System.ComponentModel;
using Evvelia.Common;
using Evvelia.Common.Utility;

namespace Evvelia.Common.Configuration
{
    public class FileNameConverter : StringConverter
    {
        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return true;
        }
        
        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            return new StandardValuesCollection(Enum.GetNames(context.PropertyDescriptor.PropertyType));
        }
    }
}
