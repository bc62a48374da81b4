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
        NextOrPrevious=Next|Previous,
        // Positions, as the navigators report them: at the first item only Next is possible, at
        // the last only Previous, in between both.
        First=Next,
        Last=Previous,
        Middle=NextOrPrevious,
        All=NextOrPrevious
    }
}
