/*
 * Chart colour styles, each with a Description string for EnumDescriptionTypeConverter.
 */
using ZallaLor.GuiTools;
using System.ComponentModel;

namespace ZallaLor.Common.DataTypes;

[TypeConverter(typeof(EnumDescriptionTypeConverter))]
public enum ChartStylesType
{
    /// <summary>
    /// Members keep default values 0 to 4, so Default is 0 and Black is 4.
    /// </summary>
    [Description("Výchozí")]
    Default,

    [Description("Modrý 1")]
    Blue1,

    [Description("Modrý 2")]
    Blue2,

    [Description("Šedivý")]
    Gray,
 
    [Description("Černý")]
    Black
}
