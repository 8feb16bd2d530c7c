using System.Collections.Generic;
using System.Globalization;
using COMPONENTS.Data;

namespace PROJETO.DataProviders
{
    /// <summary>
    /// One record of a table: its fields keyed by name, and the errors found in it.
    /// </summary>
    public class GeneralDataProviderItem
    {
        public GeneralDataProviderItem()
        {
            Fields = new Dictionary<string, FieldBase>();
            Errors = new List<string>();
        }

        public Dictionary<string, FieldBase> Fields { get; private set; }

        public List<string> Errors { get; private set; }

        public FieldBase this[string Name]
        {
            get { return Fields[Name]; }
        }

        /// <summary>
        /// Sets a field. With Formatted, text for a number field is read in the site's culture
        /// ("" gives no value; text that is no number is refused with an error); otherwise the
        /// value is kept as given.
        /// </summary>
        public void SetFieldValue(FieldBase Field, object Value, bool Formatted = true)
        {
            string text = Value as string;
            if (Formatted && text != null && Field.Type == FieldType.Number)
            {
                long number;
                if (text.Trim().Length == 0)
                    Value = null;
                else if (long.TryParse(text, NumberStyles.Integer, CultureInfo.CurrentCulture, out number))
                    Value = number;
                else
                {
                    Errors.Add(string.Format("O campo {0} deve ser numérico.", Field.Name));
                    return;
                }
            }
            Field.Value = Value;
        }
    }
}
