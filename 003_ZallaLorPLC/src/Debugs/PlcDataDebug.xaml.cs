/*
 * Debug window that binds to itself. On each DataUpdated event of the PLC service, which is taken
 * from the default IoC container, it shows the time and PlcTag.NotifyCounter. AddTags flattens a
 * tag collection into AllTags for display.
 */
using System.Windows;
using System.Windows.Controls;
using ZallaLor.PLC.Service;
using System.Collections.ObjectModel;
using ZallaLor.PLC.Data;
using System.Windows.Threading;
using CommunityToolkit.Mvvm.DependencyInjection;
using ZallaLor.PLC.DataTypes;

namespace ZallaLor.PLC.Debugs;
/// <summary>
/// Interaction logic for PlcDataDebug.xaml
/// </summary>
public partial class PlcDataDebug : Window
{

    private readonly IPlcService _plcService;
    public ObservableCollection<PlcTag> AllTags { get; init; } = new();
    
    public PlcDataDebug()
    {
        InitializeComponent();
        // Binding to itself lets the XAML reach AllTags directly.
        DataContext = this;
        _plcService = Ioc.Default.GetRequiredService<IPlcService>();
        _plcService.DataUpdated += OnDataUpdated;
    }

    /// <summary>
    /// Shows when the service last read the PLC and how many tag changes have been announced.
    /// </summary>
    private void OnDataUpdated(object? sender, EventArgs e)
    {
        updateTimeLabel.Content = DateTime.Now.ToString();
        notifyCountLabel.Content = PlcTag.NotifyCounter;
    }

    private void AddTags(PlcTagCollection tags, int offset)
    {
        foreach (PlcTag tag in tags)
        {

            // Structs are not listed themselves; their own tags are walked recursively, so only
            // leaf tags reach AllTags.
            if (tag is PlcStruct _struct)
            {
                AddTags(_struct.Tags, offset + tag.Offset);
                continue;
            }

            AllTags.Add(tag);
        }
    }
}
