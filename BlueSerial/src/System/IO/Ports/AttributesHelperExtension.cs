using System;
using System.ComponentModel;

namespace System.IO.Ports
{
    public static class AttributesHelperExtension
    {
        /// <summary>
        /// Returns the first Description attribute of the enum member, or the member name when
        /// there is none.
        /// </summary>
        public static string ToDescriptionString(this Enum value)
        {
            // A combined flags value or undefined number has no matching field, so it keeps its
            // name.
            DescriptionAttribute[] attributes = (DescriptionAttribute[])value.GetType().GetField(value.ToString())?.GetCustomAttributes(typeof(DescriptionAttribute), false);
            return attributes?.Length > 0 ? attributes[0].Description : value.ToString();
        }
    }
}
