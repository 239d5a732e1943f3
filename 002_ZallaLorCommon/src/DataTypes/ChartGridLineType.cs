/*
 * Chart grid line choices, each with a Description string for EnumDescriptionTypeConverter.
 */
using ZallaLor.GuiTools;
using System.ComponentModel;

namespace ZallaLor.Common.DataTypes;

[TypeConverter(typeof(EnumDescriptionTypeConverter))]
public enum ChartGridLineType
{
    /// <summary>
    /// The underlying values run from 0 to 4, so each Description is one higher: Grid_3 is 2 and
    /// carries "3".
    /// </summary>
    [Description("1")]
    Grid_1,
    [Description("2")]
    Grid_2,
    [Description("3")]
    Grid_3,
    [Description("4")]
    Grid_4,
    [Description("5")]
    Grid_5
}
