using System;
using System.ComponentModel;
using System.Globalization;
using System.Reflection;

namespace ZallaLor.GuiTools;

/// <summary>
/// Shows an enum value as the text of its [Description]; a value without one keeps its name.
/// </summary>
public class EnumDescriptionTypeConverter : EnumConverter
{
    public EnumDescriptionTypeConverter(Type type) : base(type)
    {
    }

    public override object? ConvertTo(ITypeDescriptorContext? context, CultureInfo? culture, object? value, Type destinationType)
    {
        if (destinationType == typeof(string) && value != null)
        {
            FieldInfo? field = value.GetType().GetField(value.ToString()!);
            DescriptionAttribute? description = field?.GetCustomAttribute<DescriptionAttribute>();
            if (description != null)
            {
                return description.Description;
            }
        }
        return base.ConvertTo(context, culture, value, destinationType);
    }
}
