namespace EvvaRex.SalesGear.Presentation.Core
{
    /// <summary>
    /// How much of the ribbon a screen sets up when it starts.
    /// </summary>
    public enum RibbonMode
    {
        None,
        Full,
        Quick,
        // Names the shell's ApplicationController and the presenters use: Content is the full
        // ribbon, Query the quick state; the others leave the ribbon to the screen's refreshes.
        Content = Full,
        Query = Quick,
        Allow,
        Views,
        Disabled,
        SelectOnly,
        Collapsed
    }
}
