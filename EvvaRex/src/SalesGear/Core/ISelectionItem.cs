namespace EvvaRex.SalesGear.Core
{
    /// <summary>
    /// An item offered in a selection menu or list, grouped by Groups.
    /// </summary>
    public interface ISelectionItem
    {
        string[] Groups { get; }

        string Description { get; }

        string MenuNoteText { get; }

        string SelectedDescription { get; }

        bool Available { get; }

        int ImageIndex { get; }
    }
}
