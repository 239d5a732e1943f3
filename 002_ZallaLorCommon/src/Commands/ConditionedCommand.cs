using System;
using System.Windows.Input;

namespace ZallaLor.Commands;

/// <summary>
/// Command that runs its action and can be executed only while IsEnabled is set.
/// </summary>
public class ConditionedCommand : ICommand
{
    private readonly Action _action;
    private bool _isEnabled;

    public bool IsEnabled
    {
        get => _isEnabled;
        set
        {
            if (_isEnabled != value)
            {
                _isEnabled = value;
                CanExecuteChanged?.Invoke(this, EventArgs.Empty);
            }
        }
    }

    public event EventHandler? CanExecuteChanged;

    public ConditionedCommand(Action action)
    {
        _action = action;
    }

    public bool CanExecute(object? parameter) => IsEnabled;

    public void Execute(object? parameter) => _action();
}
