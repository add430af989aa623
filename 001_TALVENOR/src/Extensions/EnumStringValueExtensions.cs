/*
 * Enum extension returning the text of a StringValue attribute on the member, or the member's name
 * when no such attribute is present.
 */
using System;
using TALVENOR.Utils;

namespace TALVENOR.Extensions
{
    public static class EnumStringValueExtensions
    {
        public static string GetStringValue(this Enum value)
        {
            string output = value.ToString();
            Type type = value.GetType();
            var fi = type.GetField(value.ToString());
            if (!(fi.GetCustomAttributes(typeof(StringValue), false) is StringValue[] attrs)) return output;
            if (attrs.Length > 0)
            {
                // Only the first matching attribute's Value is used.
                output = attrs[0].Value;
            }
            return output;
        }
    }
}
