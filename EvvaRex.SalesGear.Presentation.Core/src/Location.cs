namespace EvvaRex.SalesGear.Presentation.Core
{
    /// <summary>
    /// Tells whether an item is appended or inserted at a position.
    /// </summary>
    public enum Location
    {
        Add=0,
        Insert =1,
        // The names the shell's tree nodes use for appending.
        APPEND=Add,
        Last=Add
    }
}
