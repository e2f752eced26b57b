/*
 * Reads an enum value's DisplayAttribute name by reflecting on the field of type T named by the
 * value, falling back to the field's own name.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Linq;

namespace Evvelia.Common.Types
{
    public static class EnumExtension
    {
        public static string GetDisplay<T>(this Enum value)
        {
            var fi = typeof(T).GetField(value.ToString());

            var attributes = (DisplayAttribute[])fi.GetCustomAttributes(typeof(DisplayAttribute), false);

            if (attributes != null && attributes.Length > 0)
                return attributes.First().GetName();
            else
                return fi.Name;
        }
    }
}
