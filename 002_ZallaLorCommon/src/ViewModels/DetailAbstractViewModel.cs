/*
 * Base view model for a detail form that holds one item and a form mode, and offers save and
 * cancel commands. Derived classes implement Save, Cancel and UpdateControls, and UpdateControls
 * runs whenever the item or the mode changes.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using ZallaLor.Commands;
using ZallaLor.GuiTools;

namespace ZallaLor.Common.ViewModels;

public abstract class DetailAbstractViewModel<T> : ObservableObject
{
    private T _item;
    private MasterDetailViewMode _formMode;

    /// <summary>
    /// UpdateControls runs on every assignment, even when the item is unchanged.
    /// </summary>
    public T Item { get => _item; set { SetProperty(ref _item, value); UpdateControls(); } }

    public MasterDetailViewMode FormMode
    {
        get => _formMode;
        // Runs UpdateControls only when the mode actually changes.
        set { if (SetProperty(ref _formMode, value)) UpdateControls(); }
    }

    public ConditionedCommand SaveItemCommand { get; set; }
    public ConditionedCommand CancelItemCommand { get; set; }

    protected abstract void UpdateControls(); 

    protected DetailAbstractViewModel()
    {
        // The commands are created before UpdateControls so an override can use them.
        SaveItemCommand = new ConditionedCommand(Save);
        CancelItemCommand = new ConditionedCommand(Cancel);
        // This runs the derived override before the derived constructor body, so fields set there
        // are still unset at this point.
        UpdateControls();
    }

    protected abstract void Save();
    protected abstract void Cancel();
    /// <summary>
    /// Not called by this base class; derived classes decide where to use it.
    /// </summary>
    protected abstract bool CanSaveItem();

}
