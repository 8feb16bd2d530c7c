// Stand-in for the outside COMPONENTS library (COMPONENTS.Data): own code written from its callers.
using System;
using System.Globalization;

namespace COMPONENTS.Data
{
    /// <summary>
    /// Kinds of table field: Number for integer columns, Text for text, Binary for pictures.
    /// </summary>
    public enum FieldType
    {
        Number,
        Text,
        Binary
    }

    /// <summary>
    /// A table field: its name, type and value.
    /// </summary>
    public class FieldBase
    {
        public FieldBase(string name, FieldType type)
        {
            Name = name;
            Type = type;
        }

        public string Name { get; private set; }

        public FieldType Type { get; private set; }

        public object Value { get; set; }

        public object GetValue()
        {
            return Value;
        }

        /// <summary>
        /// The value as text in the site's culture; an integer gives plain digits and no value gives "".
        /// </summary>
        public string GetFormattedValue()
        {
            return Convert.ToString(Value is DBNull ? null : Value, CultureInfo.CurrentCulture) ?? "";
        }
    }
}
