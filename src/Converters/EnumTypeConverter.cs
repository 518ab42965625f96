using System;
using System.ComponentModel;
using System.Globalization;

namespace DradaLix.Converters
{
    /// <summary>
    /// Shows an enum member by its Description text, e.g. Pohlavie.JahnickaJarka as
    /// "Jahnička/Jarka". Every other conversion is left to EnumConverter.
    /// </summary>
    public class EnumTypeConverter : EnumConverter
    {
        public EnumTypeConverter(Type type) : base(type)
        {
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == typeof(string) && value is Enum)
                return ((Enum)value).GetDescription();
            return base.ConvertTo(context, culture, value, destinationType);
        }
    }
}
