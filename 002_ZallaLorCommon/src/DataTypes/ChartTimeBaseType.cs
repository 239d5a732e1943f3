/*
 * Chart time spans, each with a Description string for EnumDescriptionTypeConverter.
 */
using ZallaLor.GuiTools;
using System.ComponentModel;

namespace ZallaLor.Common.DataTypes;

[TypeConverter(typeof(EnumDescriptionTypeConverter))]
public enum ChartTimeBaseType
{
    /// <summary>
    /// Each underlying value is the span in minutes, as the member names show: Time_1hod is 60 and
    /// Time_10hod is 600.
    /// </summary>
    [Description("1 min")]
    Time_1Min = 1,
    [Description("5 min")]
    Time_5Min = 5,
    [Description("10 min")]
    Time_10Min = 10,
    [Description("30 min")]
    Time_30Min = 30,
    [Description("1 hodina")]
    Time_1hod = 60,
    [Description("2 hodiny")]
    Time_2hod = 120,
    [Description("5 hodin")]
    Time_5hod = 300,
    [Description("10 hodin")]
    Time_10hod = 600
}
