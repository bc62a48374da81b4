using System;

namespace EvvaRex.SalesGear.Presentation.Core
{
    /// <summary>
    /// Flags, so both directions can hold at once, for example Next|Previous gives 3.
    /// </summary>
    [Flags]
    public enum NavigationState
    {
        None=0,
        Next=1,
        Previous=2,
        NextOrPrevious=Next|Previous
    }
}
