namespace ZallaLor.GuiTools;

/// <summary>
/// The mode a detail form is in.
/// </summary>
public enum MasterDetailViewMode
{
}
