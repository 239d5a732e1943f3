/*
 * Immutable description of an alarm, plus an IsActive flag that raises PropertyChanged so bound
 * views see activation changes.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using ZallaLor.Common.DataTypes;
using System;
using System.ComponentModel;

namespace ZallaLor.Common.Data;

public class AlarmDefinition : INamed, INotifyPropertyChanged
{ 
    public string Name { get; }
    public int AlarmId { get; }
    public string Description { get; }
    public AlarmTypes Type { get; }

    /// <summary>
    /// Writing this field directly skips the PropertyChanged notification; only the property setter
    /// raises it.
    /// </summary>
    public bool _isActive;

    public bool IsActive
    {
        get { return _isActive; }
        set
        {
            // The event fires only on a real change, so setting true twice notifies once.
            if (_isActive != value)
            {
                _isActive = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("IsActive"));
            }
        }
    }

    public AlarmDefinition(string name, int alarmId, string description, AlarmTypes type)
    {
        Name = name;
        AlarmId = alarmId;
        Description = description;
        Type = type;
    }

    public event PropertyChangedEventHandler? PropertyChanged;
}
