using System;

namespace TALVENOR.Utils
{
    /// <summary>
    /// The text an enum member stands for; read by EnumStringValueExtensions.GetStringValue.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class StringValue : Attribute
    {
        public StringValue(string value)
        {
            Value = value;
        }

        public string Value { get; }
    }
}
