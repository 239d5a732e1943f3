/*
 * Checks two shared GUI helpers. An enum must show its description through the converter that the
 * type descriptor finds for it. The master list's commands must follow the selection and run the
 * subclass's actions.
 */
using System.ComponentModel;
using Xunit;
using ZallaLor.Common.DataTypes;
using ZallaLor.Common.ViewModels;

namespace JCoaterAPIBridge.Tests;

public class CommonTests
{
    [Fact]
    public void ChartEnumShowsItsDescriptionThroughItsConverter()
    {
        // The converter comes from TypeDescriptor, so the test passes only if the one tied to
        // ChartStylesType gives the description instead of the name Blue1.
        var converter = TypeDescriptor.GetConverter(typeof(ChartStylesType));

        Assert.Equal("Modrý 1", converter.ConvertToString(ChartStylesType.Blue1));
    }

    /// <summary>
    /// This is the smallest concrete master view model. Every action except EditItem does nothing,
    /// and Edited counts the edit calls so the test can see that the command ran one.
    /// </summary>
    private class ItemList : MasterAbstractViewModel<string>
    {
        public int Edited;
        public override event EventHandler? ItemChanged;
        protected override void NewItem() { }
        protected override void EditItem() => Edited++;
        protected override void DeleteItem() { }
        public override void RefreshList() { }
        protected override bool CanEditItem() => true;
        protected override bool CanDeleteItem() => true;
    }

    [Fact]
    public void MasterCommandsFollowTheSelectionAndRunTheirAction()
    {
        var list = new ItemList();
        int changes = 0;
        list.EditItemCommand.CanExecuteChanged += (s, e) => changes++;

        Assert.True(list.NewItemCommand.CanExecute(null));
        Assert.False(list.EditItemCommand.CanExecute(null));
        Assert.False(list.DeleteItemCommand.CanExecute(null));

        // Selecting an item enables Edit and Delete, and the handler counts exactly one
        // CanExecuteChanged for the Edit command.
        list.SelectedItem = "a";
        Assert.True(list.EditItemCommand.CanExecute(null));
        Assert.True(list.DeleteItemCommand.CanExecute(null));
        Assert.Equal(1, changes);

        list.EditItemCommand.Execute(null);
        Assert.Equal(1, list.Edited);
    }
}
