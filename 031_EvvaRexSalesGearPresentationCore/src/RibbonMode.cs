namespace EvvaRex.SalesGear.Presentation.Core
{
    /// <summary>
    /// How much of the ribbon a screen sets up when it starts.
    /// </summary>
    public enum RibbonMode
    {
        None,
        Full,
        Quick

    }
}
