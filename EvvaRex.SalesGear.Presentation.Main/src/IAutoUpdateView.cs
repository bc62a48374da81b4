/*
 * Gives a view a replaceable, bool-returning callback for update checks.
 */
using System;

namespace EvvaRex.SalesGear.Presentation.Main
{
    public interface IAutoUpdateView
    {
        Func<bool> CheckForUpdates { get; set; }
    }
}
