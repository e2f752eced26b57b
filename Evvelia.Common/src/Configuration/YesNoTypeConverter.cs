/*
 * Converts booleans to and from Yes/No text, leaving every other conversion to BooleanConverter.
 */
using System;
using System.ComponentModel;
using System.Globalization;

namespace Evvelia.Common.Configuration
{
    /// <summary>
    /// Shows a boolean option as Yes or No in the property grid.
    /// </summary>
    public class YesNoTypeConverter : BooleanConverter
    {
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            // Only bool-to-string goes through here; true becomes Yes and false becomes No,
            // whatever the culture.
            if (destinationType == typeof(string) && value is bool)
            {
                return (bool)value ? "Yes" : "No";
            }

            return base.ConvertTo(context, culture, value, destinationType);
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            string text = value as string;

            if (text != null)
            {
                // Yes or True in any letter case gives true; any other string, including No, empty
                // text and typos, gives false without an error.
                return string.Equals(text, "Yes", StringComparison.OrdinalIgnoreCase) || string.Equals(text, bool.TrueString, StringComparison.OrdinalIgnoreCase);
            }

            return base.ConvertFrom(context, culture, value);
        }
    }
}
