/*
 * Base view model for a list of items with a selection and new, edit and delete commands. Changing
 * SelectedItem runs UpdateControls, which enables the commands according to whether something is
 * selected. Derived classes supply the command actions, RefreshList and the ItemChanged event.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using ZallaLor.Commands;
using System;
using System.Collections.ObjectModel;

namespace ZallaLor.Common.ViewModels;

public abstract class MasterAbstractViewModel<T> : ObservableObject where T : class
{
    public abstract event EventHandler ItemChanged;

    public ConditionedCommand NewItemCommand { get; set; }
    public ConditionedCommand EditItemCommand { get; set; }
    public ConditionedCommand DeleteItemCommand { get; set; }

    public T SelectedItem
    {
        get => _selectedItem;
        // Only a real change of selection updates the command states.
        set { if (SetProperty(ref _selectedItem, value)) UpdateControls(); }
    }
    private T _selectedItem;

    /// <summary>
    /// Created empty in the constructor and filled by derived classes, for example in RefreshList.
    /// </summary>
    public ObservableCollection<T> Items { get; set; }

    public MasterAbstractViewModel()
    {
        Items = new ObservableCollection<T>();
        // The commands must exist before UpdateControls below sets their IsEnabled.
        NewItemCommand = new ConditionedCommand(NewItem);
        EditItemCommand = new ConditionedCommand(EditItem);
        DeleteItemCommand = new ConditionedCommand(DeleteItem);
        // With nothing selected yet, New starts enabled while Edit and Delete start disabled.
        UpdateControls();
    }

    protected abstract void NewItem();
    protected abstract void EditItem();
    protected abstract void DeleteItem();
    public abstract void RefreshList();

    protected void UpdateControls()
    {
        // New is always available, while Edit and Delete need a selected item. CanEditItem and
        // CanDeleteItem are not consulted here.
        if (SelectedItem == null)
        {
            NewItemCommand.IsEnabled = true;
            EditItemCommand.IsEnabled = false;
            DeleteItemCommand.IsEnabled = false;
        }
        else
        {
            NewItemCommand.IsEnabled = true;
            EditItemCommand.IsEnabled = true;
            DeleteItemCommand.IsEnabled = true;
        }
    }
    /// <summary>
    /// Not called by this base class.
    /// </summary>
    protected abstract bool CanEditItem();

    protected abstract bool CanDeleteItem();
}
